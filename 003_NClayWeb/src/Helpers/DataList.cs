/*
 * Renders a list as an HTML table that wraps items into rows of Columns cells and leaves the
 * content of each cell to ItemBlock. A row is opened before the first item, closed after every
 * Columns-th item and after the last, and a new one is opened only when items remain. The last row
 * is not padded with empty cells.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace NClay.Web.Helpers
{
    public class DataList<T> : NClay.Web.Helpers.IHtmlHelper
    {
        public void Render(System.IO.TextWriter writer)
        {
            Html32TextWriter jwriter = new Html32TextWriter(writer);
            jwriter.WriteBeginTag("Table");
            if (!CoreFun.IsEmpty(ControlID))
                jwriter.WriteAttribute("id", ControlID);
            jwriter.WriteAttribute("class", Css);
            jwriter.WriteAttribute("cellpadding", "0");
            jwriter.WriteAttribute("cellspacing", "0");
            jwriter.Write(">");
            // An empty DataSource writes no row; Columns of 0 throws DivideByZeroException.
            if (DataSource.Count > 0)
            {
                jwriter.WriteBeginTag("tr");
                jwriter.Write(">");
            }
            DataListItemArgs<T> args;
            int row = 0;
            for (int i = 0; i < DataSource.Count; i++)
            {
                jwriter.WriteBeginTag("td");
                jwriter.WriteAttribute("class", ItemCss);
                jwriter.Write(">");
                // ItemBlock receives no writer, so it must write the cell content by its own
                // route; without it the cell stays empty.
                if (ItemBlock != null)
                {
                    args = new DataListItemArgs<T>(i, row, DataSource[i]);
                    ItemBlock(args);
                }
                jwriter.WriteEndTag("td");
                // With 5 items and Columns 2, rows close after items 1, 3 and 4, giving rows
                // [0,1], [2,3] and [4]; a null DataSource throws at Count.
                if ((i + 1) % Columns == 0
                    || (i + 1) == DataSource.Count)
                {
                    jwriter.WriteEndTag("tr");
                }
                if ((i + 1) % Columns == 0 && (i + 1) != DataSource.Count)
                {
                    jwriter.WriteBeginTag("tr");
                    jwriter.Write(">");
                    // row counts the rows already completed, so ItemBlock gets a zero-based row
                    // number: 0, 0, 1, 1 and 2 in the example above.
                    row++;
                }
            }
            jwriter.WriteEndTag("Table");
        }

        public string Css { get; set; }
        public string ItemCss { get; set; }
        IList<T> mDataSource;
        public IList<T> DataSource
        {
            get { return mDataSource; }
            set { mDataSource = value; }
        }

        /// <summary>
        /// Defaults to 1, one item per row.
        /// </summary>
        int mColumns = 1;

        public int Columns
        {
            get { return mColumns; }
            set { mColumns = value; }
        }
        Action<DataListItemArgs<T>> mItemBlock;
        public Action<DataListItemArgs<T>> ItemBlock
        {
            get { return mItemBlock; }
            set { mItemBlock = value; }
        }

        public string ControlID { get; set; }
    }

    public class DataListItemArgs<T> : EventArgs
    {
        /// <summary>
        /// index is the item's position in DataSource; row is the zero-based table row it lands in.
        /// </summary>
        public DataListItemArgs(int index, int row, T source)
        {
            Index = index;
            Row = row;
            mSource = source;
        }

        public int Index { get; set; }
        public int Row { get; set; }
        T mSource;
        public T Source
        {
            get { return mSource; }
        }
    }
}
