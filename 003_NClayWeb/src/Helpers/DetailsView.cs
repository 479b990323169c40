/*
 * Renders one object as a vertical form table with one row per DetailItem in Items order. Each row
 * has a caption cell, an input cell and a cell holding an empty tip div. The input cell holds
 * either a text box filled from the item's Value or whatever the item's ItemBlock writes. The
 * validator attribute on each input names that row's tip div, so validation messages appear beside
 * the field.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace NClay.Web.Helpers
{
    public class DetailsView<T>:IHtmlHelper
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
            DetailItemArgs<T> args;
            string validator, name;
            foreach (var v in Items)
            {
                // With ItemNamePrefix "order" and Field "Price", the posted name is "order.Price";
                // the id stays the bare Field.
                name = (ItemNamePrefix == null || ItemNamePrefix == "") ? v.Field : ItemNamePrefix + "." + v.Field;
                // The validator text is written raw into the input tag and points at the div with
                // id "tip" plus Field written in the third cell, so for "Price" it is
                // tipcontrol:tipPrice.
                validator = "validator=\"" + v.Validator.ToString() + ";tipcontrol:tip" + v.Field + "\"";
                jwriter.WriteBeginTag("tr");
                // Hidden rows are still rendered, so their inputs are still posted with the form.
                if (!v.Display)
                    jwriter.Write(" style=\"display:none;\" ");
                jwriter.Write(">");
                jwriter.WriteBeginTag("td");
                jwriter.WriteAttribute("class", LabelCss);
                jwriter.WriteAttribute("valign", "Top");
                jwriter.Write(">");
                jwriter.Write(v.Caption);
                jwriter.WriteEndTag("td");
                jwriter.WriteBeginTag("td");
                jwriter.WriteAttribute("class", ItemCss);
                jwriter.Write(">");
                // A custom ItemBlock replaces the default text box. It receives the computed name,
                // validator string and Css so it can render an equivalent input, but it gets no
                // writer.
                if (v.ItemBlock != null)
                {
                    args = new DetailItemArgs<T>(DataSource, v.Field, validator, v.Css, name);
                    v.ItemBlock(args);
                }
                else
                {
                    jwriter.WriteBeginTag("input");
                    jwriter.WriteAttribute("Type", "text");
                    if (v.ReadOnly)
                    {
                        jwriter.WriteAttribute("class", v.ReadOnlyCss);
                    }
                    else
                    {
                        jwriter.WriteAttribute("class", v.Css);
                    }
                    jwriter.WriteAttribute("style", "width:" + v.Width + "px");
                    jwriter.WriteAttribute("id", v.Field);
                    jwriter.WriteAttribute("name", name);
                    // The third argument true makes the writer HTML-encode the value.
                    jwriter.WriteAttribute("value", v.Value(DataSource), true);
                    jwriter.Write(validator);
                    if (v.ReadOnly)
                    {
                        jwriter.WriteAttribute("readonly", "readonly");
                    }
                    jwriter.Write("/>");
                }
                jwriter.WriteEndTag("td");
                jwriter.WriteBeginTag("td");
                jwriter.WriteAttribute("valign", "Top");
                jwriter.Write(">");
                jwriter.WriteBeginTag("div");
                jwriter.WriteAttribute("id", "tip" + v.Field);
                jwriter.Write(">");
                jwriter.WriteEndTag("div");
                jwriter.WriteEndTag("td");
                jwriter.WriteEndTag("tr");
            }
            jwriter.WriteEndTag("Table");
        }

        /// <summary>
        /// Default CSS classes assigned by the constructor; the matching properties can be
        /// overwritten afterwards.
        /// </summary>
        public const string LABEL_CSS = "ViewLabel";
        public const string ITEM_CSS = "ViewItem";
        public const string DETAILVIEW_CSS = "DetailsView";

        public string LabelCss { get; set; }
        public string ItemCss { get; set; }
        T mDataSource;

        public T DataSource
        {
            get { return mDataSource; }
            set { mDataSource = value; }
        }

        List<DetailItem<T>> mItems = new List<DetailItem<T>>();
        public List<DetailItem<T>> Items
        {
            get { return mItems; }
        }

        public void AddItem(string Caption, string Field)
        {
            // Only Caption and Field are set here; LastItem then gives access to the new item so
            // further settings can follow right after adding.
            DetailItem<T> detail = new DetailItem<T>();
            detail.Caption = Caption;
            detail.Field = Field;
            Items.Add(detail);
        }

        public DetailItem<T> LastItem
        {
            // Returns null when no item has been added.
            get
            {
                if (Items.Count > 0)
                    return Items[Items.Count - 1];
                else
                    return null;
            }
        }

        public string ItemNamePrefix { get; set; }

        public string Css { get; set; }

        public string ControlID { get; set; }

        public DetailsView()
        {
            LabelCss = LABEL_CSS;
            ItemCss = ITEM_CSS;
            Css = DETAILVIEW_CSS;
        }
    }
    /// <summary>
    /// DetailView参数
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DetailItemArgs<T>:EventArgs
    {
        /// <summary>
        /// field, name and validator are the same strings the default text box would use.
        /// </summary>
        public DetailItemArgs(T source, string field, string validator, string css,string name)
        {
            mSource = source;
            mValidator = validator;
            mField = field;
            mCss = css;
            mName = name;
        }
        string mCss;
        public string Css
        {
            get { return mCss; }
        }
        string mField;
        public string Field
        {
            get { return mField; }
        }
        string mValidator;
        public string Validator
        {
            get { return mValidator; }
        }
        T mSource;
        public T Source
        {
            get { return mSource; }
        }
        string mName;
        public string Name
        {
            get { return mName; }
        }
    }
}
