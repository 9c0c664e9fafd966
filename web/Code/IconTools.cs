using System.Drawing;

namespace Elrelia.ManageIISCommon.IconReader
{
	/// <summary>
	/// Gives the icon of a file type. The Windows shell that knows each type's icon is not on this
	/// host, so the icon is drawn with System.Drawing: a page with the extension written on it.
	/// </summary>
	public static class IconTools
	{
		/// <summary>
		/// The icon of files with the given extension (".txt"), or null when there is no extension.
		/// </summary>
		public static Icon GetIconForExtension(string extension, ShellIconSize size)
		{
			string text = (extension ?? "").Trim().TrimStart('.').ToUpperInvariant();
			if (text.Length == 0)
			{
				return null;
			}

			int side = size == ShellIconSize.LargeIcon ? 32 : 16;
			using (Bitmap bitmap = new Bitmap(side, side))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				using (Font font = new Font(FontFamily.GenericSansSerif, side / 4f, GraphicsUnit.Pixel))
				{
					g.Clear(Color.Transparent);
					g.FillRectangle(Brushes.White, side / 8, 0, side * 3 / 4, side - 1);
					g.DrawRectangle(Pens.Gray, side / 8, 0, side * 3 / 4, side - 1);
					g.DrawString(text.Length > 4 ? text.Substring(0, 4) : text, font, Brushes.Black, new RectangleF(0, side / 3f, side, side / 2f),
						new StringFormat { Alignment = StringAlignment.Center });
				}

				return Icon.FromHandle(bitmap.GetHicon());
			}
		}
	}
}
