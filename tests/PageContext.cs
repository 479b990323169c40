/*
 * Gives the library an in-memory request and response for tests that need an IFormContext or an
 * HttpContext. The constructor builds a System.Web HttpContext from the URL, with a response that
 * writes into Output, and an HtmlHelper over this object. Parameters are read from that request,
 * while the indexer keeps page data in a case-insensitive dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using NClay.Web;
using NClay.Web.Helpers;
using Xunit;

namespace NClay.Tests
{
    /// <summary>
    /// The page's side of IFormContext for a request made in the test: its query string, and a
    /// response written to Output. What the tests do not reach throws.
    /// </summary>
    internal class PageContext : IFormContext
    {
        private HttpContext mHttpContext;
        /// <summary>
        /// Case-insensitive, so data stored under one casing, such as "Key", is read back under
        /// another, such as "key".
        /// </summary>
        private Dictionary<string, object> mData = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        static PageContext()
        {
            // Read before System.Web starts: Mono then reads the config as a web application's.
            Assert.NotNull(FrameWorkConfigHandler.Config.Web);
        }

        /// <summary>
        /// Takes a path with an optional query, as "/lines.aspx?page=2&amp;sort=Age"; only the text
        /// between the first '?' and any second one becomes the query.
        /// </summary>
        public PageContext(string url)
        {
            string[] parts = url.Split('?');
            // Output is already set here because property initializers run before the constructor
            // body, so the response writes into the same StringWriter the tests read.
            mHttpContext = new HttpContext(new HttpRequest("", "http://localhost" + parts[0], parts.Length > 1 ? parts[1] : ""), new HttpResponse(Output));
            HtmlHelper = new HtmlHelper(this);
        }

        public StringWriter Output { get; } = new StringWriter();
        public HttpRequest Request { get { return mHttpContext.Request; } }
        public HttpContext HttpContext { get { return mHttpContext; } }
        public HttpResponse Response { get { return mHttpContext.Response; } }
        public HtmlHelper HtmlHelper { get; }
        public Exception AppError { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Reads the request's Params collection, which System.Web fills from the query string
        /// among other sources.
        /// </summary>
        public object GetParam(string key) { return Request.Params[key]; }
        public object this[string key]
        {
            // A missing key yields null instead of a KeyNotFoundException.
            get { return mData.ContainsKey(key) ? mData[key] : null; }
            set { mData[key] = value; }
        }

        public HttpServerUtility Server { get { throw new NotSupportedException(); } }
        public System.Web.SessionState.HttpSessionState Session { get { throw new NotSupportedException(); } }
        public bool PostSucceed { get { throw new NotSupportedException(); } }
        public bool PostError { get { throw new NotSupportedException(); } }
        public bool Post { get { throw new NotSupportedException(); } }
        public T GetParam<T>(string key) { throw new NotSupportedException(); }
        public object GetParam(Type type, string key) { throw new NotSupportedException(); }
        public T GetData<T>(string key) { throw new NotSupportedException(); }
        public T CreateInstance<T>() { throw new NotSupportedException(); }
        public void Catch(Action<IFormContext> handler) { throw new NotSupportedException(); }
        public void OutException() { throw new NotSupportedException(); }
        public void Include(string controlfile) { throw new NotSupportedException(); }
        public T BindObject<T>(string prefix) { throw new NotSupportedException(); }
        public T BindObject<T>(string prefix, BindContentType bindtype) { throw new NotSupportedException(); }
        public T BindObject<T>() { throw new NotSupportedException(); }
        public object BindObject(Type type) { throw new NotSupportedException(); }
        public object BindObject(Type type, string prefix) { throw new NotSupportedException(); }
        public object BindObject(Type type, string prefix, BindContentType bindtype) { throw new NotSupportedException(); }
    }
}
