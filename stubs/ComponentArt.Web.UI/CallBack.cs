// Stand-in for the ComponentArt.Web.UI control suite: the CallBack control. In a page it renders
// its child controls in a box, with a client object named by ClientObjectId whose callback(...)
// posts CallBackId and one CallBackParam a parameter to the page and puts the answer in the box.
// A request that carries its CallBackId raises Callback after the page's and controls' Load, and
// what the handler wrote to Output is the whole response.
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComponentArt.Web.UI
{
    public class ClientEvent
    {
        public ClientEvent(string handlerName)
        {
            HandlerName = handlerName;
        }

        public string HandlerName { get; set; }
    }

    public class CallBackClientEvents
    {
        public ClientEvent BeforeCallback { get; set; }
        public ClientEvent CallbackComplete { get; set; }
    }

    public class CallBackEventArgs : EventArgs
    {
        private string[] m_parameters;
        private HtmlTextWriter m_output;

        public CallBackEventArgs(string[] parameters, HtmlTextWriter output)
        {
            m_parameters = parameters;
            m_output = output;
        }

        public string[] Parameters
        {
            get { return m_parameters; }
        }

        public string Parameter
        {
            get { return m_parameters.Length > 0 ? m_parameters[0] : null; }
        }

        public HtmlTextWriter Output
        {
            get { return m_output; }
        }
    }

    [ParseChildren(false)]
    [PersistChildren(true)]
    public class CallBack : WebControl
    {
        public delegate void CallbackEventHandler(object sender, CallBackEventArgs e);

        public event CallbackEventHandler Callback;

        private CallBackClientEvents m_clientEvents = new CallBackClientEvents();

        public CallBack() : base(HtmlTextWriterTag.Div)
        {
        }

        public string ClientObjectId
        {
            get { return ClientID; }
        }

        public CallBackClientEvents ClientEvents
        {
            get { return m_clientEvents; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.LoadComplete += new EventHandler(Page_LoadComplete);
        }

        private void Page_LoadComplete(object sender, EventArgs e)
        {
            if (Page.Request.Params["CallBackId"] != ClientID || Callback == null)
                return;
            string[] parameters = Page.Request.Form.GetValues("CallBackParam") ?? Page.Request.QueryString.GetValues("CallBackParam") ?? new string[0];
            StringWriter text = new StringWriter();
            Callback(this, new CallBackEventArgs(parameters, new HtmlTextWriter(text)));
            Page.Response.Clear();
            Page.Response.ContentType = "text/html";
            Page.Response.Write(text.ToString());
            Page.Response.End();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.Write("<script type=\"text/javascript\">window['{0}'] = {{ callback: function () {{ var body = 'CallBackId={1}'; for (var i = 0; i < arguments.length; i++) body += '&CallBackParam=' + encodeURIComponent(arguments[i]); var request = new XMLHttpRequest(); request.open('POST', window.location.href, true); request.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded'); request.onload = function () {{ document.getElementById('{1}').innerHTML = request.responseText; }}; request.send(body); }} }};</script>", ClientObjectId, ClientID);
        }
    }
}
