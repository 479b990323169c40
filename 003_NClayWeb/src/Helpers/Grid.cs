/*
 * Renders an IList<T> as an HTML table with a header row, one body row per item, and a footer row.
 * Each Column<T> decides its cells. A header cell is either a caption, wrapped in a sort link when
 * Sort is set, or whatever HeadBlock writes. A body cell is either the column's Value, read from a
 * public property of T by reflection and optionally formatted, or whatever ItemBlock writes. A
 * footer cell is either empty or whatever Footer writes. The callbacks receive no writer, so they
 * must write to the response by their own route, and their output appears in place only if that
 * route reaches the same stream in order.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace NClay.Web.Helpers
{
    public class Grid<T>: IHtmlHelper
    {
        IFormContext mContext;
        /// <summary>
        /// The context supplies the HtmlHelper that writes sort link targets.
        /// </summary>
        public Grid(IFormContext context)
        {
            mContext = context;
            Css = "datagrid";
        }

        public IFormContext Context{get{return mContext;}}

        #region IHtmlHelper

        public void Render(System.IO.TextWriter textwriter)
        {
            Html32TextWriter writer = new Html32TextWriter(textwriter);
            writer.WriteBeginTag("Table");
            if (!CoreFun.IsEmpty(ControlID))
                writer.WriteAttribute("id", ControlID);
            writer.WriteAttribute("class", Css);
            writer.WriteAttribute("cellpadding", "0");
            writer.WriteAttribute("cellspacing", "0");
            writer.Write(">");
            //Header Begin
            writer.WriteBeginTag("Tr");
            writer.Write(">");
            foreach (var col in Columns)
            {
                writer.WriteBeginTag("Td");
                writer.WriteAttribute("Class", col.HeadCss );
                // A Width of 0 or less writes no style, leaving the width to the browser.
                if (col.Width > 0)
                    writer.WriteAttribute("Style", "width:" + col.Width.ToString() + "px;");
                writer.Write(">");
                if (col.HeadBlock == null)
                {
                    if (col.Sort)
                    {
                        writer.WriteBeginTag("A");
                        writer.WriteAttribute("class", "sortlink");
                        // The href value is opened here and closed after the branch; WriteDataPage
                        // writes the URL in between through the context's HtmlHelper, not through
                        // this writer.
                        writer.Write(" href=\"");
                        // SortField overrides ItemField as the sort key; when it is empty, the
                        // displayed field is used.
                        if (CoreFun.IsEmpty(col.SortField))
                        {
                            Context.HtmlHelper.WriteDataPage(col.ItemField);
                        }
                        else
                        {
                            Context.HtmlHelper.WriteDataPage(col.SortField);
                        }
                        writer.Write("\"");
                        writer.Write(">");
                    }
                    writer.Write(col.Caption);
                    if (col.Sort)
                    {
                        writer.WriteEndTag("A");
                    }
                }
                else
                {
                    writer.Write("");
                    // HeadBlock gets only the Column, so it must write its own header content.
                    col.HeadBlock(col);
                }
                writer.WriteEndTag("Td");
            }
            writer.WriteEndTag("Tr");
            //Header End
            int i = 0;
            // i counts rows from 0 and is passed to ItemBlock as Index; a null DataSource throws
            // here, after the header row has already been written.
            foreach (var source in DataSource)
            {
                writer.WriteBeginTag("Tr");
                writer.Write(">");
                foreach (var col in Columns)
                {
                    writer.WriteBeginTag("Td");
                    writer.WriteAttribute("Class", col.ItemCss);
                    writer.Write(">");
                    if (col.ItemBlock == null)
                    {
                        // Convert.ToString turns null into an empty string, and the text is
                        // HTML-encoded before it is written.
                        writer.WriteEncodedText(Convert.ToString(col.Value(source)));
                    }
                    else
                    {
                        writer.Write("");
                        GridItemArgs<T> item = new GridItemArgs<T>(source, i, col);
                        col.ItemBlock(item);
                    }
                    writer.WriteEndTag("Td");
                }
                writer.WriteEndTag("Tr");
                i++;
            }
            // The footer row is written even when no column has a Footer, giving a row of empty
            // cells.
            writer.WriteBeginTag("Tr");
            writer.Write(">");
            foreach (var col in Columns)
            {
                writer.WriteBeginTag("Td");
                writer.WriteAttribute("Class", col.FooterCss);
                writer.Write(">");
                if (col.Footer == null)
                {
                    writer.Write("");
                }
                else
                {
                    writer.Write("");
                    col.Footer(col);
                }
                writer.WriteEndTag("Td");
            }
            writer.WriteEndTag("Tr");
            writer.WriteEndTag("Table");
        }

        #endregion

        /// <summary>
        /// Columns are rendered in list order; callers add them through AddColumn or through
        /// Columns directly.
        /// </summary>
        IList<Column<T>> mColumns = new List<Column<T>>();

        public IList<Column<T>> Columns
        {
            get { return mColumns; }
        }

        IList<T> mDataSource;

        public IList<T> DataSource
        {
            get { return mDataSource; }
            set { mDataSource = value; }
        }

        public void AddColumn(string caption, string field)
        {
            mColumns.Add(new Column<T>(caption, field));
        }

        public string Css { get; set; }

        public Column<T> LastColumn
        {
            // Returns null when no column exists; otherwise it lets a caller configure the column
            // just added.
            get
            {
                if (Columns.Count > 0)
                    return Columns[Columns.Count - 1];
                else
                    return null;
            }
        }

        public string ControlID { get; set; }
    }

    public class Column<T>
    {
        /// <summary>
        /// Width defaults to 0 and Sort to false, so a bare column has no width style and no sort
        /// link.
        /// </summary>
        public Column() { }
        public Column(string caption, string itemfield)
        {
            Caption = caption;
            ItemField = itemfield;
        }
        public Column(string caption, string itemfield, int width)
        {
            Caption = caption;
            ItemField = itemfield;
            Width = width;
        }
        public Column(string caption, string itemfield, 
            Action<Column<T>> head,
            Action<GridItemArgs<T>> item,
            Action<Column<T>> footer)
        {
            Caption = caption;
            ItemField = itemfield;
            HeadBlock = head;
            ItemBlock = item;
            Footer = footer;
        }
        public Column(string caption, string itemfield, int width, Action<Column<T>> head,
            Action<GridItemArgs<T>> item,
            Action<Column<T>> footer)
        {
            Caption = caption;
            ItemField = itemfield;
            HeadBlock = head;
            ItemBlock = item;
            Width = width;
            Footer = footer;
        }

        int mWidth;

        public int Width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }


        string mCaption;

        public string Caption
        {
            get { return mCaption; }
            set { mCaption = value; }
        }

        string mItemField;

        public string ItemField
        {
            get { return mItemField; }
            set { mItemField = value; }
        }

        /// <summary>
        /// Default CSS classes for the header, body and footer cells of this column.
        /// </summary>
        string mHeadCss = "GridHead";
        public string HeadCss
        {
            get { return mHeadCss; }
            set { mHeadCss = value; }
        }

        string mItemCss = "GridItem";
        public string ItemCss
        {
            get { return mItemCss; }
            set { mItemCss = value; }
        }

        string mFooterCss = "GridFooter";
        public string FooterCss
        {
            get { return mFooterCss; }
            set { mFooterCss = value; }
        }

        Action<GridItemArgs<T>> mItemBlock;
        /// <summary>
        /// Item格式自定义
        /// </summary>
        public Action<GridItemArgs<T>> ItemBlock
        {
            get { return mItemBlock; }
            set { mItemBlock = value; }
        }

        bool mSort = false;
        public bool Sort
        {
            get { return mSort; }
            set { mSort = value; }
        }

        public string SortField { get; set; }

        Action<Column<T>> mHeadBlock;
        public Action<Column<T>> HeadBlock
        {
            get { return mHeadBlock; }
            set { mHeadBlock = value; }
        }

        /// <summary>
        /// Found on the first call to Value and reused afterwards, so reflection runs once per
        /// column; a later change to ItemField does not refresh it.
        /// </summary>
        protected System.Reflection.PropertyInfo mProperty;

        /// <summary>
        /// 获取当前值
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public object Value(object source)
        {
            // A null or empty ItemField yields null, which Render shows as an empty cell.
            if (ItemField == null || ItemField == "")
                return null;
            else
            {
                if (mProperty == null)
                {
                    // Only public instance properties are searched, and the name is matched
                    // case-sensitively; a field or a misspelt name throws below on the first
                    // render.
                    mProperty = typeof(T).GetProperty(ItemField,
                        System.Reflection.BindingFlags.Public |
                        System.Reflection.BindingFlags.Instance);

                }
                if (mProperty == null)
                {
                    throw new Exception(ItemField + " Property not found!");
                }
                // source is typed object, so passing something that is not a T makes GetValue
                // throw TargetException.
                object result = mProperty.GetValue(source, null);
                // With Format "{0:N2}" and a value of 3.5, the cell text is "3.50" in an English
                // culture, because string.Format uses the current culture.
                if (!CoreFun.IsEmpty(Format))
                    return string.Format(Format, result);
                else
                    return result;
            }
        }

        Action<Column<T>> mFooter;
        public Action<Column<T>> Footer
        {
            get { return mFooter; }
            set { mFooter = value; }
        }

        public string Format { get; set; }
    }

    public class GridItemArgs<T> : EventArgs
    {
        /// <summary>
        /// index is the zero-based row of source in DataSource, and col identifies the column whose
        /// cell is being written.
        /// </summary>
        public GridItemArgs(T source, int index, Column<T> col)
        {
            mSource = source;
            mIndex = index;
            mColumn = col;
        }
        T mSource;
        public T Source
        {
            get { return mSource; }
        }
        int mIndex;
        public int Index
        {
            get { return mIndex; }
        }
        Column<T> mColumn;
        public Column<T> Column { get { return mColumn; } }
    }
}
