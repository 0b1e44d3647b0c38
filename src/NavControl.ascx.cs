/*
 * Navigation tab strip control. Just before rendering, when the UI language is right-to-left, it
 * mirrors the tab edge icons by swapping "left" and "right" in each item look's icon URLs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ComponentArt.Web.UI;

namespace WebAuditConfig
{
    public class NavControl : System.Web.UI.UserControl
    {
		protected ComponentArt.Web.UI.TabStrip TabStrip1;
		protected ComponentArt.Web.UI.TabStripTab Modes;
		protected ComponentArt.Web.UI.TabStripTab Configuration;
		protected ComponentArt.Web.UI.TabStripTab ConfigureDatabase;
		protected ComponentArt.Web.UI.TabStripTab Data;
		protected ComponentArt.Web.UI.TabStripTab Permissions;

		protected void Page_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Done in PreRender so the swap runs after load-time processing and just before the icons
		/// are rendered.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			// flip icon for RTL languages
			this.FixRtlImages();
		}

		private void FixRtlImages()
		{
			if (lString.isRTL)
			{
				foreach (ItemLook look in this.TabStrip1.ItemLooks)
				{
					// String.Replace is case-sensitive and replaces every occurrence; for example,
					// "tab_left.gif" becomes "tab_right.gif".
					look.LeftIconUrl = look.LeftIconUrl.Replace("left", "right");
					look.RightIconUrl = look.RightIconUrl.Replace("right", "left");
					// Hover icon URLs can be null, so they are checked before Replace.
					if (look.HoverLeftIconUrl != null)
					{
						look.HoverLeftIconUrl = look.HoverLeftIconUrl.Replace("left", "right");
					}
					if (look.HoverRightIconUrl != null)
					{
						look.HoverRightIconUrl = look.HoverRightIconUrl.Replace("right", "left");
					}
				}
			}
		}
    }
}
