using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AuditRemoting;
namespace WebAuditConfig
{
    /// <summary>
    /// Only holds display settings for its markup to read; Page_Load does nothing.
    /// </summary>
    public class ProgressBar : System.Web.UI.UserControl
    {
		// Publicly visible properties

        // Progress bar width on the screen
        private int m_width = 300;
        /// <summary>
        /// Sizes are in pixels: by default the bar is 300 by 30, with 15 above it for the text.
        /// </summary>
        public int Width
        {
            get { return this.m_width; }
            set { this.m_width = value; }
        }

        // Progress bar height on the screen
        private int m_height = 30;
        public int Height
        {
            get { return this.m_height; }
            set { this.m_height = value; }
        }

        // Hight of the display area of the text message above the bar
		// In NONE display mode, this can be used as blank space
        private int m_textheight = 15;
        public int TextHeight
        {
            get { return this.m_textheight; }
            set { this.m_textheight = value; }
        }

        // Progress bar background color
		// Use graphical standards for colors. For example:
		//	red		   - Red (value 255, 0, 0)
		//	blue	   - Blue (value 0, 0, 255)
		//	yellow	   - Yellow (value 255, 255, 0)
		//	green      - Green (value 0, 128, 0)
		//	lime	   - Lime (value 0, 255, 0)
		//	white	   - White (value 255, 255, 255)
		//	black      - Black (value 0, 0, 0)
		//	gray or grey - Gray (value 128, 128, 128)
		//	silver     - Silver (value 192, 192, 192)
		//	navy       - Navy (value 0, 0, 128)
		//	maroon     - Maroon (value 128, 0, 0)
		//	magenta    - Magenta (value 255, 0, 255)
		//	aqua       - Aqua (value 0, 255, 255)
		//	cyan       - Cyan (value 0, 255, 255)
		// but .NET methods do not have a Cyan for progress bars
		//	fuchsia    - Fuchsia (value 255, 0, 255)
		//	olive      - Olive (value 128, 128, 0))
		//	purple     - Purple (value 128, 0, 128)
		//	teal       - Teal (value 0, 128, 128)
        private string m_backgroundColor = "grey";
        /// <summary>
        /// Takes a CSS color name or value; the default is "grey".
        /// </summary>
        public string BackgroundColor
        {
            get { return this.m_backgroundColor; }
            set { this.m_backgroundColor = value; }
        }

        // Progress bar foreground (completion) color
        private string m_foregroundColor = "blue";
        public string ForegroundColor
        {
            get { return this.m_foregroundColor; }
            set { this.m_foregroundColor = value; }
        }

        // Progress bar text color
        private string m_textColor = "rgb(240, 255, 255)";
        /// <summary>
        /// Any CSS color works, e.g. the default rgb(240, 255, 255).
        /// </summary>
        public string TextColor
        {
            get { return this.m_textColor; }
            set { this.m_textColor = value; }
        }

        private string m_displayMode = "";
        /// <summary>
        /// Defaults to empty; the TextHeight note refers to a NONE mode.
        /// </summary>
        public string DisplayMode
        {
            get { return this.m_displayMode; }
            set { this.m_displayMode = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
