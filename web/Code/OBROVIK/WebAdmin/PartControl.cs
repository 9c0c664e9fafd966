/*
 * Empty server control that can be dropped onto pages from the designer toolbox.
 */
using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace OBROVIK.WebAdmin
{
	[DefaultProperty("Text")]
	[ToolboxData(@"<{0}:PartControl runat=server></{0}:PartControl>")]
	public class PartControl : Control
	{
	}
}
