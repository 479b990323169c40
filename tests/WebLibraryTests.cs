/*
 * Tests NClay's web library in-process, without a server. ObjectBuilder binds request values into
 * objects, using converters from attributes and from MoneyHandler. FilterFactory matches the
 * filter classes here to URLs, and they log into FilterLog as they run. The controls render HTML
 * into a PageContext or a StringWriter, and the XML builder and captcha are checked on their
 * output.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Xml;
using NClay.Web;
using NClay.Web.Actions;
using NClay.Web.Binders;
using NClay.Web.Helpers;
using NClay.Web.Service;
using Xunit;

namespace NClay.Tests
{
    public class Money
    {
        public decimal Amount { get; set; }
    }

    public class Form
    {
        public int Age { get; set; }
        public uint[] Ids { get; set; }
        public string[] Tags { get; set; }
        public bool Ok { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Starts at 7 so a test can see that a value failing to convert leaves the property
        /// unchanged.
        /// </summary>
        public int Count { get; set; } = 7;
        /// <summary>
        /// With no posted Name the binder passes "none" through Upper, giving "NONE"; a posted
        /// "ann" becomes "ANN".
        /// </summary>
        [Converter(typeof(Upper), "none")]
        public string Name { get; set; }
        public Money Pay { get; set; }
    }

    public class Upper : IStringConverter
    {
        public object ConvertTo(string value, out bool succeeded)
        {
            succeeded = true;
            return value.ToUpper();
        }
    }

    /// <summary>
    /// Found by the converter factory in the assemblies of the test config's NClay section.
    /// </summary>
    public class MoneyHandler : IConverHandler
    {
        public void Execute(IDictionary<Type, IStringConverter> convertable)
        {
            // Registers the converter under typeof(Money), which makes ObjectBuilder use it for
            // the Pay property.
            convertable[typeof(Money)] = new MoneyConverter();
        }

        private class MoneyConverter : IStringConverter
        {
            public object ConvertTo(string value, out bool succeeded)
            {
                // A missing value counts as a failure; otherwise "$12.5" loses its leading dollar
                // sign and parses to 12.5.
                succeeded = value != null;
                return succeeded ? new Money { Amount = decimal.Parse(value.TrimStart('$')) } : null;
            }
        }
    }

    public class Line
    {
        public string Name { get; set; }
        public int Age { get; set; }
    }

    public class LinesConverter : IListConverter<Line>
    {
        /// <summary>
        /// Rows are read from request fields named under "p", such as "p.Name" or "pAge".
        /// </summary>
        protected override string Prefix { get { return "p"; } }
    }

    public class Report
    {
        [OutputXml]
        public int Total { get; set; }
        [OutputXml]
        public List<string> Names { get; set; }
        [OutputXml]
        public Dictionary<string, int> Counts { get; set; }
        [OutputXml]
        public Line Owner { get; set; }
        /// <summary>
        /// Carries no OutputXml, so the XML builder leaves it out.
        /// </summary>
        public string Hidden { get; set; }
    }

    public static class FilterLog
    {
        public static List<string> Items = new List<string>();
    }

    [Filter("shop/", Level = FilterLevel.Low)]
    public class LowFilter : IFilterHandler
    {
        public void Execute(FilterContext context)
        {
            // Each filter logs its name and then calls context.Execute, which the filter test
            // shows continuing to the next queued handler.
            FilterLog.Items.Add("low");
            context.Execute();
        }
    }

    [Filter("shop/", Level = FilterLevel.High)]
    public class HighFilter : IFilterHandler
    {
        public void Execute(FilterContext context)
        {
            FilterLog.Items.Add("high");
            context.Execute();
        }
    }

    /// <summary>
    /// The upper-case "SHOP/" still matches "/shop/list.aspx", and Sequence 5 puts this filter
    /// before HighFilter at the same High level.
    /// </summary>
    [Filter("SHOP/", Level = FilterLevel.High, Sequence = 5)]
    [Filter("admin/", Level = FilterLevel.Default)]
    public class HighFiveFilter : IFilterHandler
    {
        public void Execute(FilterContext context)
        {
            FilterLog.Items.Add("high+5");
            context.Execute();
        }
    }

    public class WebLibraryTests
    {
        /// <summary>
        /// ParseQueryString keeps repeated keys in one entry, which a NameValueCollection reads
        /// back joined with commas, as "4000000000,2".
        /// </summary>
        private static NameValueCollection Values(string query)
        {
            return System.Web.HttpUtility.ParseQueryString(query);
        }

        [Fact]
        public void ObjectBuilderConvertsScalarsAndCommaJoinedArrays()
        {
            // The prefix "f" is matched when followed by a dot, an underscore or nothing;
            // 4000000000 is above int's range but fits uint.
            NameValueCollection values = Values("f.Age=30&f.Ids=4000000000&f.Ids=2&f_Tags=a&f_Tags=b&fOk=true&f.Price=9.5");
            Form form = (Form)new ObjectBuilder(typeof(Form)).Bind(values, "f");
            Assert.Equal(30, form.Age);
            Assert.Equal(new uint[] { 4000000000, 2 }, form.Ids);
            Assert.Equal(new[] { "a", "b" }, form.Tags);
            Assert.True(form.Ok);
            Assert.Equal(9.5m, form.Price);
        }

        [Fact]
        public void ConverterAttributeAndConfiguredHandlerConvert()
        {
            Form form = (Form)new ObjectBuilder(typeof(Form)).Bind(Values("Name=ann&Pay=$12.5"), null);
            Assert.Equal("ANN", form.Name);
            Assert.Equal(12.5m, form.Pay.Amount);
            Assert.Equal("NONE", ((Form)new ObjectBuilder(typeof(Form)).Bind(Values(""), null)).Name);
        }

        [Fact]
        public void AValueThatFailsToConvertLeavesThePropertyAsItWas()
        {
            // "seven" fails for int, so Count stays 7, and one bad element, the "x" in "1,x",
            // leaves the whole Ids array null.
            Form form = (Form)new ObjectBuilder(typeof(Form)).Bind(Values("Count=seven&Ids=1,x"), null);
            Assert.Equal(7, form.Count);
            Assert.Null(form.Ids);
        }

        [Fact]
        public void IListConverterMakesOneItemPerPostedRow()
        {
            // The converter is handed null and must find the rows in the request, so the test
            // installs this context as the current one and clears it afterwards for other tests.
            System.Web.HttpContext.Current = new PageContext("/lines.aspx?p.Name=a&p.Name=b&pAge=3").HttpContext;
            bool succeeded;
            IList<Line> lines;
            try
            {
                lines = (IList<Line>)new LinesConverter().ConvertTo(null, out succeeded);
            }
            finally
            {
                System.Web.HttpContext.Current = null;
            }
            Assert.True(succeeded);
            // Name has two values and Age only one, so two rows are made; only the first gets Age
            // 3, and the second keeps 0.
            Assert.Equal(new[] { "a:3", "b:0" }, new[] { lines[0].Name + ":" + lines[0].Age, lines[1].Name + ":" + lines[1].Age });
        }

        [Fact]
        public void PresenterBinderBindsTheRequestAndImportsEachProperty()
        {
            PageContext context = new PageContext("/getimagebysn.aspx?Key=k1&DateKey=d1");
            GetImageBySN presenter = new GetImageBySN();
            PresenterBinder binder = new PresenterBinder(typeof(GetImageBySN));
            binder.Bind(presenter, context);
            Assert.Equal("k1", presenter.Key);
            Assert.Equal("d1", presenter.DateKey);
            presenter.Key = "k2";
            // ImportContext copies the presenter's current values into the page data, so the
            // changed Key shows up as "k2", read here under lower case.
            binder.ImportContext(presenter, context);
            Assert.Equal("k2", context["key"]);
            Assert.Equal("d1", context["DateKey"]);
        }

        [Fact]
        public void FiltersRunByLevelAndSequenceBeforeTheAction()
        {
            FilterLog.Items.Clear();
            // High runs before Low, and at the same level the larger Sequence runs first, giving
            // high+5, high, low; the action is queued after the filters.
            FilterContext filters = FilterFactory.GetFilterContextByURL("/shop/list.aspx", new PageContext("/shop/list.aspx"));
            filters.Handlers.Enqueue(e => FilterLog.Items.Add("action"));
            filters.Execute();
            Assert.Equal(new[] { "high+5", "high", "low", "action" }, FilterLog.Items);
            // Reads the factory's private cache by reflection to check that a URL with a query
            // string still gets the three filters but is not cached under its full text.
            IDictionary<string, IList<FilterItem>> table = (IDictionary<string, IList<FilterItem>>)typeof(FilterFactory)
                .GetField("mUrlFilterTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.Equal(3, FilterFactory.GetFilterContextByURL("/shop/list.aspx?page=2", null).Handlers.Count);
            Assert.False(table.ContainsKey("/shop/list.aspx?page=2"));
        }

        [Fact]
        public void GetDataOfAMissingValueReportsNull()
        {
            FormContext page = new FormContext();
            BaseControl control = new BaseControl { Page = page };
            bool isnull = false;
            // The ref flag is set on each call here: true for a missing value, which returns
            // default(int), and false for a found one.
            Assert.Equal(0, page.GetData<int>("count", ref isnull));
            Assert.True(isnull);
            page["Count"] = 3;
            // The control reads through its Page, and the lookup ignores case, so "count" finds
            // the value stored as "Count".
            Assert.Equal(3, control.GetData<int>("count", ref isnull));
            Assert.False(isnull);
            Assert.Equal(0, control.GetData<int>("size", ref isnull));
            Assert.True(isnull);
        }

        [Fact]
        public void GridWritesHeaderRowsAndSortLink()
        {
            PageContext context = new PageContext("/lines.aspx?page=2&sort=Age");
            Grid<Line> grid = new Grid<Line>(context);
            grid.AddColumn("Name", "Name");
            // LastColumn is the Name column just added, so only Name gets a sort link.
            grid.LastColumn.Sort = true;
            grid.AddColumn("Age", "Age");
            grid.DataSource = new List<Line> { new Line { Name = "<a>", Age = 3 } };
            grid.Render(context.Response.Output);
            string html = context.Output.ToString();
            // The link keeps page=2 from the request, replaces sort=Age with sort=Name, and
            // encodes the ampersand.
            Assert.Contains("<A class=\"sortlink\" href=\"/lines.aspx?page=2&amp;sort=Name\">Name</A>", html);
            Assert.Contains("<Td Class=\"GridItem\">&lt;a&gt;</Td><Td Class=\"GridItem\">3</Td>", html);
        }

        [Fact]
        public void DataListWritesColumnsCellsPerRow()
        {
            StringWriter writer = new StringWriter();
            DataList<string> list = new DataList<string> { Columns = 2, DataSource = new[] { "a", "b", "c" } };
            list.ItemBlock = e => writer.Write(e.Row + e.Source);
            list.Render(writer);
            string html = writer.ToString();
            // Two columns over three items give row 0 with a and b and row 1 with only c; each
            // cell holds e.Row followed by e.Source, as "0a".
            Assert.EndsWith("><tr><td class>0a</td><td class>0b</td></tr><tr><td class>1c</td></tr></Table>", html);
        }

        [Fact]
        public void DetailsViewWritesAnInputPerItem()
        {
            StringWriter writer = new StringWriter();
            DetailsView<Line> view = new DetailsView<Line> { ItemNamePrefix = "line", DataSource = new Line { Name = "\"x\"", Age = 3 } };
            view.AddItem("Name", "Name");
            view.AddItem("Age", "Age");
            view.LastItem.Validator = ValidatorType.Int;
            view.LastItem.Display = false;
            view.Render(writer);
            string html = writer.ToString();
            // The input name joins ItemNamePrefix and the property with a dot, the quotes in the
            // value are encoded, and an item with no validator set gets String.
            Assert.Contains("id=\"Name\" name=\"line.Name\" value=\"&quot;x&quot;\"validator=\"String;tipcontrol:tipName\"", html);
            // Display = false hides the Age row with display:none, while its input is still
            // written.
            Assert.Contains("<tr style=\"display:none;\" ><td class=\"ViewLabel\" valign=\"Top\">Age</td>", html);
            Assert.Contains("name=\"line.Age\" value=\"3\"validator=\"Int;tipcontrol:tipAge\"", html);
        }

        [Fact]
        public void PresenterXmlHasValueListDictionaryAndObject()
        {
            Report report = new Report
            {
                Total = 2,
                Names = new List<string> { "a", "b" },
                Counts = new Dictionary<string, int> { { "x", 1 } },
                Owner = new Line { Name = "ann", Age = 30 },
                Hidden = "no"
            };
            StringWriter text = new StringWriter();
            // Fragment conformance lets the builder write several top-level elements without a
            // root.
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                PresenterXMLBuilderFactory.GetBuilder(typeof(Report)).Builder(writer, report);
            }
            // A list writes one Item per element, a dictionary writes an Item with a Key attribute
            // and a Value child, and a nested object writes one element per property.
            Assert.Equal("<Total>2</Total><Names><Item>a</Item><Item>b</Item></Names>"
                + "<Counts><Item Key=\"x\"><Value>1</Value></Item></Counts>"
                + "<Owner><Name>ann</Name><Age>30</Age></Owner>", text.ToString());
        }

        [Fact]
        public void CaptchaKeyHoldsFiveLettersAndTheImageIsGif()
        {
            string code = NClay.CoreFun.DCrypto(GetImageSN.CreateSeed());
            Assert.Matches("^[a-z]{5}$", code);
            byte[] gif = NumberImageFactory.Get(code).Data;
            Assert.Equal("GIF8", Encoding.ASCII.GetString(gif, 0, 4));
            long before = System.Diagnostics.Process.GetCurrentProcess().WorkingSet64;
            for (int i = 0; i < 3000; i++)
                NumberImageFactory.Get(code);
            // Collects unreachable images and runs pending finalizers before the second
            // measurement, so only memory still held is counted against the 32L << 20 bound, which
            // is 32 MiB or 33,554,432 bytes.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Each image's HBITMAP is a 100x30 bitmap of its own: 3000 left undeleted add some 45 MB.
            Assert.InRange(System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 - before, long.MinValue, 32L << 20);
        }
    }
}
