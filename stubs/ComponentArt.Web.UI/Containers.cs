// Stand-in for the ComponentArt.Web.UI control suite, a commercial product that no package
// registry serves. Only the members the project's code and markup use, rendering plain HTML:
// Dialog, MultiPage and PageView are containers of their child controls, TabStrip renders its
// tabs as links.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComponentArt.Web.UI
{
    /// <summary>
    /// A hidden box of its child controls, with a client object named by ClientObjectId that has
    /// show() and close().
    /// </summary>
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class Dialog : WebControl
    {
        public Dialog() : base(HtmlTextWriterTag.Div)
        {
        }

        public string ClientObjectId
        {
            get { return ClientID; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            Style[HtmlTextWriterStyle.Display] = "none";
            base.Render(writer);
            writer.Write("<script type=\"text/javascript\">window['{0}'] = {{ show: function () {{ document.getElementById('{1}').style.display = 'block'; }}, close: function () {{ document.getElementById('{1}').style.display = 'none'; }} }};</script>", ClientObjectId, ClientID);
        }
    }

    [ParseChildren(false)]
    [PersistChildren(true)]
    public class MultiPage : WebControl
    {
        public MultiPage() : base(HtmlTextWriterTag.Div)
        {
        }
    }

    [ParseChildren(false)]
    [PersistChildren(true)]
    public class PageView : WebControl
    {
        public PageView() : base(HtmlTextWriterTag.Div)
        {
        }
    }

    public class ItemLook
    {
        public string LookId { get; set; }
        public string LeftIconUrl { get; set; }
        public string RightIconUrl { get; set; }
        public string HoverLeftIconUrl { get; set; }
        public string HoverRightIconUrl { get; set; }
    }

    public class TabStripTab : Control
    {
        public string Text { get; set; }
        public string NavigateUrl { get; set; }
    }

    /// <summary>
    /// Renders each tab as a link between the left and right icons of the default item look.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TabStrip : WebControl
    {
        private Collection<TabStripTab> m_tabs = new Collection<TabStripTab>();
        private Collection<ItemLook> m_itemLooks = new Collection<ItemLook>();

        public TabStrip() : base(HtmlTextWriterTag.Div)
        {
        }

        public string DefaultItemLookId { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<TabStripTab> Tabs
        {
            get { return m_tabs; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<ItemLook> ItemLooks
        {
            get { return m_itemLooks; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            ItemLook look = null;
            foreach (ItemLook l in m_itemLooks)
            {
                if (l.LookId == DefaultItemLookId)
                    look = l;
            }
            foreach (TabStripTab tab in m_tabs)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveClientUrl(tab.NavigateUrl));
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "Tab");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                if (look != null)
                    RenderIcon(writer, look.LeftIconUrl);
                writer.WriteEncodedText(tab.Text);
                if (look != null)
                    RenderIcon(writer, look.RightIconUrl);
                writer.RenderEndTag();
            }
        }

        private void RenderIcon(HtmlTextWriter writer, string url)
        {
            if (String.IsNullOrEmpty(url))
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(url));
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }
    }
}
