/*
 * Finds filter handlers by reflection and builds, for a request URL, a FilterContext whose queue
 * holds the matching handlers in priority order. The filter list is loaded once, lazily, behind
 * one lock. Match results for each URL are cached behind a second lock, so a URL is matched
 * against the regexes only once.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace NClay.Web
{
    /// <summary>
    /// 过滤器创建方式
    /// </summary>
    internal class FilterFactory
    {
        static List<FilterItem> mFilters;

        /// <summary>
        /// Holds the sorted matching filters for each URL string without a query string. Keys
        /// compare ordinally, so URLs that differ only in case get separate entries.
        /// </summary>
        static IDictionary<string, IList<FilterItem>> mUrlFilterTable = new System.Collections.Concurrent.ConcurrentDictionary<string, IList<FilterItem>>();

        static object mLoadFiltersLock = new object();

        static object mUrlFiltersLock = new object();

        /// <summary>
        /// 根据URL信息获取上下文
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="formcontext">表单提交上下文</param>
        /// <returns>FilterContext</returns>
        public static FilterContext GetFilterContextByURL(string url, IFormContext formcontext)
        {
            FilterContext context = new FilterContext(formcontext);
            foreach (var fa in GetFilterByURL(url)) 
            {
                context.Handlers.Enqueue(fa.FilterHandler);
            }
            return context;
        }

        private static IList<FilterItem> GetFilterByURL(string uri)
        {
            List<FilterItem> items;

            if (mFilters == null)
            {
                lock (mLoadFiltersLock)
                {
                    // mFilters is checked again inside the lock, so threads that arrive together
                    // load the list only once.
                    if (mFilters == null) mFilters = LoadFilters();
                }
            }
            
            if (!mUrlFilterTable.ContainsKey(uri))
            {
                lock (mUrlFiltersLock)
                {
                    if (!mUrlFilterTable.ContainsKey(uri))
                    {
                        items = new List<FilterItem>();
                        foreach (var item in mFilters)
                        {
                            if (item.Match(uri))
                                items.Add(item);
                        }
                        // Sort uses FilterItem.CompareTo, which orders by Sequence descending;
                        // e.g. High with sequence 0 (16384) runs before Default with sequence 255
                        // (8447).
                        items.Sort();
                        // A URL with a query string is matched anew on each request, so distinct
                        // query strings do not fill the table.
                        if (uri.IndexOf('?') >= 0) return items;
                        mUrlFilterTable.Add(uri, items);
                    }
                }
            }
            // Reached when this or another thread has already cached the URL.
            return mUrlFilterTable[uri];
        }

        private static List<FilterItem> LoadFilters()
        {
            List<FilterItem> items = new List<FilterItem>();
            FilterAttribute[] attrs;
            FilterItem item;
            object instance;
            foreach (var asm in Unity.GetAssemblies())
            {
                foreach (var typ in asm.GetTypes())
                {
                    attrs = CoreFun.GetTypeAttributes<FilterAttribute>(typ, false);
                    if (attrs.Length > 0)
                    {
                        // One instance is created per filter class through its parameterless
                        // constructor, and every attribute on that class shares it across all
                        // requests.
                        instance = Activator.CreateInstance(typ);
                        if (instance is IFilterHandler)
                        {
                            foreach (var attr in attrs)
                            {
                                // Level.GetHashCode() yields the enum's underlying value (4096,
                                // 8192 or 16384), and the byte Sequence (0–255) can never push a
                                // filter into the next level; e.g. Low with sequence 10 gives
                                // 4106.
                                item = new FilterItem
                                {
                                    RegexURL = attr.RegexURL,
                                    Sequence = attr.Level.GetHashCode() + attr.Sequence,
                                    FilterHandler = ((IFilterHandler)instance).Execute
                                };
                                items.Add(item);
                            }
                        }                        
                    }
                }
            }
            return items;
        }
    }
}
