// Stand-in for the ComponentArt.Web.UI control suite: the Grid. It renders a plain table of its
// bound rows, with the visible columns of its first level, or every data column when that level
// has none. Client templates are kept but not evaluated: their "## ... ##" script needs the
// suite's own browser runtime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComponentArt.Web.UI
{
    public enum GridColumnType { Default, CheckBox }

    public enum TextAlign { Left, Center, Right }

    public class GridColumn
    {
        private bool m_visible = true;

        public string DataField { get; set; }
        public string HeadingText { get; set; }
        public string DataCellClientTemplateId { get; set; }
        public GridColumnType ColumnType { get; set; }
        public TextAlign Align { get; set; }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }
    }

    [ParseChildren(true)]
    public class GridLevel
    {
        private Collection<GridColumn> m_columns = new Collection<GridColumn>();

        public string DataKeyField { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<GridColumn> Columns
        {
            get { return m_columns; }
        }
    }

    /// <summary>
    /// The template's text is its Text, or the literal content it was given in markup.
    /// </summary>
    [ParseChildren(false)]
    public class ClientTemplate : Control
    {
        private string m_text;

        public string Text
        {
            get
            {
                if (m_text != null)
                    return m_text;
                string text = "";
                foreach (Control child in Controls)
                {
                    LiteralControl literal = child as LiteralControl;
                    if (literal != null)
                        text += literal.Text;
                }
                return text;
            }
            set { m_text = value; }
        }
    }

    [ParseChildren(true)]
    public class GridServerTemplate : Control
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(GridServerTemplate))]
        public ITemplate Template { get; set; }
    }

    public class GridClientEvents
    {
        public ClientEvent ItemBeforeCheckChange { get; set; }
    }

    public class GridItem
    {
        private object m_dataItem;

        public GridItem(object dataItem)
        {
            m_dataItem = dataItem;
        }

        public object DataItem
        {
            get { return m_dataItem; }
        }

        public bool Selected { get; set; }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class Grid : WebControl
    {
        private Collection<GridLevel> m_levels = new Collection<GridLevel>();
        private Collection<ClientTemplate> m_clientTemplates = new Collection<ClientTemplate>();
        private Collection<GridServerTemplate> m_serverTemplates = new Collection<GridServerTemplate>();
        private GridClientEvents m_clientEvents = new GridClientEvents();
        private List<GridItem> m_items = new List<GridItem>();
        private List<string> m_dataColumns = new List<string>();

        public Grid() : base(HtmlTextWriterTag.Table)
        {
        }

        public object DataSource { get; set; }
        public int PageSize { get; set; }
        public bool AllowEditing { get; set; }
        public bool AllowMultipleSelect { get; set; }
        public string PagerInfoClientTemplateId { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<GridLevel> Levels
        {
            get { return m_levels; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<ClientTemplate> ClientTemplates
        {
            get { return m_clientTemplates; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<GridServerTemplate> ServerTemplates
        {
            get { return m_serverTemplates; }
        }

        public GridClientEvents ClientEvents
        {
            get { return m_clientEvents; }
        }

        public List<GridItem> Items
        {
            get { return m_items; }
        }

        public void Select(GridItem item)
        {
            foreach (GridItem i in m_items)
                i.Selected = (i == item);
        }

        /// <summary>
        /// Takes the rows of a DataSet's first table, of a DataTable, or of any list.
        /// </summary>
        public override void DataBind()
        {
            m_items.Clear();
            m_dataColumns.Clear();
            object source = DataSource;
            if (source is DataSet)
                source = ((DataSet)source).Tables[0];
            if (source is DataTable)
            {
                foreach (DataColumn column in ((DataTable)source).Columns)
                    m_dataColumns.Add(column.ColumnName);
                source = ((DataTable)source).DefaultView;
            }
            IEnumerable rows = source as IEnumerable;
            if (rows == null)
                return;
            foreach (object row in rows)
            {
                if (m_dataColumns.Count == 0)
                {
                    foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(row))
                        m_dataColumns.Add(property.Name);
                }
                m_items.Add(new GridItem(row));
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            List<GridColumn> columns = new List<GridColumn>();
            if (m_levels.Count > 0 && m_levels[0].Columns.Count > 0)
            {
                foreach (GridColumn column in m_levels[0].Columns)
                {
                    if (column.Visible)
                        columns.Add(column);
                }
            }
            else
            {
                foreach (string name in m_dataColumns)
                {
                    GridColumn column = new GridColumn();
                    column.DataField = column.HeadingText = name;
                    columns.Add(column);
                }
            }

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (GridColumn column in columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(column.HeadingText ?? "");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();

            foreach (GridItem item in m_items)
            {
                if (item.Selected)
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "SelectedRow");
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                foreach (GridColumn column in columns)
                {
                    object value = String.IsNullOrEmpty(column.DataField) ? null : DataBinder.Eval(item.DataItem, column.DataField);
                    writer.AddAttribute(HtmlTextWriterAttribute.Align, column.Align.ToString().ToLower());
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    if (column.ColumnType == GridColumnType.CheckBox)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                        writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                        if (value is bool && (bool)value)
                            writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                        writer.RenderBeginTag(HtmlTextWriterTag.Input);
                        writer.RenderEndTag();
                    }
                    else
                    {
                        writer.WriteEncodedText(Convert.ToString(value));
                    }
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }
    }
}
