/*
 * Handler that returns a PNG of the shell icon for the file extension given in query value
 * "extension", using the system WinLogo icon when none is found.
 */
using System.Linq;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Elrelia.ManageIISCommon.IconReader;
using System.Drawing;
using System.Drawing.Imaging;

public class GetFileIcon : IHttpHandler
{
    public static byte[] ImageToByte(Image img)
    {
        byte[] byteArray = new byte[0];
        using (MemoryStream stream = new MemoryStream())
        {
            img.Save(stream, ImageFormat.Png);
            // MemoryStream.ToArray still returns the written bytes after Close.
            stream.Close();

            byteArray = stream.ToArray();
        }
        return byteArray;
    }

    public void ProcessRequest(HttpContext context)
    {
        context.Response.ContentType = "image/png";
        string extension = context.Request.QueryString["extension"];
        Icon ico = IconTools.GetIconForExtension(extension, ShellIconSize.LargeIcon);
        if (ico == null)
        {
            ico = System.Drawing.SystemIcons.WinLogo;
        }
        // Icon is not an Image, so it is converted to a bitmap before saving as PNG.
        Bitmap bitmap = ico.ToBitmap();
        byte[] bytes = ImageToByte(bitmap);
        bitmap.Dispose();
        // The shared system icon stays undisposed for later requests.
        if (ico != System.Drawing.SystemIcons.WinLogo)
            ico.Dispose();

        context.Response.BinaryWrite(bytes);
    }

    public bool IsReusable
    {
        get
        {
            return false;
        }
    }

}
