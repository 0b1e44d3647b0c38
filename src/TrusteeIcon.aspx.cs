/*
 * Page that returns a GIF icon chosen from the trusteeType, isUser and isDisabled query values,
 * such as those built by the wizard's icon template. An unrecognized trustee type produces an
 * empty response.
 */
using System;
using System.Web.UI;

namespace WebAuditConfig
{
    public partial class TrusteeIcon : System.Web.UI.Page
    {
        /// <summary>
        /// Base virtual folder for every icon file named below.
        /// </summary>
        string TRUSTEE_ICON_PATH = "~/images/icons";

        protected void Page_Load(object sender, EventArgs e)
        {
            string iconPath = null;
            string trusteeType = Request.QueryString["trusteeType"];
            string isUser = Request.QueryString["isUser"];
            string isDisabled = Request.QueryString["isDisabled"];
            // A missing isUser gives false, so the group icon is chosen; text other than true or
            // false throws FormatException.
            bool bIsUser = Convert.ToBoolean(isUser);

            // Local and domain trustees each split into user and group icons. For example,
            // trusteeType=TRUSTEE_LF&isUser=true serves lfuser.gif.
            if (trusteeType == "TRUSTEE_LF" && bIsUser != false)
            {
                iconPath = string.Format("{0}/{1}", TRUSTEE_ICON_PATH, "lfuser.gif");
            }
            else if (trusteeType == "TRUSTEE_LF" && bIsUser == false)
            {
                iconPath = string.Format("{0}/{1}", TRUSTEE_ICON_PATH, "lfgroup.gif");
            }
            else if (trusteeType == "TRUSTEE_DOMAIN" && bIsUser != false)
            {
                // Without isDisabled a domain user gets user.gif; only a parsed true selects
                // user_disabled.gif.
                if (string.IsNullOrEmpty(isDisabled))
                {
                    iconPath = string.Format("{0}/{1}", TRUSTEE_ICON_PATH, "user.gif");
                }
                else
                {
                    bool bIsDisabled = Convert.ToBoolean(isDisabled);
                    if (bIsDisabled == true)
                    {
                        iconPath = string.Format("{0}/{1}", TRUSTEE_ICON_PATH, "user_disabled.gif");
                    }
                    else
                    {
                        iconPath = string.Format("{0}/{1}", TRUSTEE_ICON_PATH, "user.gif");
                    }
                }
            }
            else if (trusteeType == "TRUSTEE_DOMAIN" && bIsUser == false)
            {
                iconPath = string.Format("{0}/{1}", TRUSTEE_ICON_PATH, "group.gif");
            }
            else
            {
                // Unrecognized trustee types, including a missing one, leave the path null, so no
                // content type or body is written.
                iconPath = null;
            }

            if (!string.IsNullOrEmpty(iconPath))
            {
                Response.ContentType = "image/gif";
                try
                {
                    Response.WriteFile(iconPath);
                }
                catch (System.IO.FileNotFoundException)
                {
                    // A missing icon file is replaced by Noimage.gif; if that file is also
                    // missing, the exception propagates.
                    Response.WriteFile(string.Format("{0}/Noimage.gif", TRUSTEE_ICON_PATH));
                }
            }
        }
    }
}
