/*
 * Holds one registered filter: its URL regex, its combined priority and its handler delegate,
 * along with the ordering the factory uses when it sorts matches.
 */
using System;
using System.Text.RegularExpressions;

namespace NClay.Web
{
    /// <summary>
    /// 过滤器子元素
    /// </summary>
    internal class FilterItem : IComparable
    {
        string mRegexURL;
        int mSequence;
        Action<FilterContext> mFilterHandler;

        /// <summary>
        /// 匹配URL的正则表达式
        /// </summary>
        public string RegexURL
        {
            get { return mRegexURL; }
            set { mRegexURL = value; }
        }

        /// <summary>
        /// 过滤器优先级和次序
        /// </summary>
        public int Sequence
        {
            get { return mSequence; }
            set { mSequence = value; }
        }

        /// <summary>
        /// 是否匹配URL串
        /// </summary>
        /// <param name="url">URL串</param>
        /// <returns>如匹配正则表达式,返回true/否则返回false</returns>
        public bool Match(string url)
        {
            // Ignores case and matches anywhere in the URL unless the pattern is anchored with ^
            // or $.
            return Regex.IsMatch(url,RegexURL,RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 过滤器处理方式
        /// </summary>
        public Action<FilterContext> FilterHandler 
        {
            get { return mFilterHandler; }
            set { mFilterHandler = value; }        
        }

        public override bool Equals(object obj)
        {
            // Two items are equal when their regex strings are equal, whatever their handler or
            // priority.
            return RegexURL == ((FilterItem)obj).RegexURL;           
        }

        public int CompareTo(object obj)
        {
            // The argument is compared with this item, reversing the usual order, so a larger
            // Sequence sorts first.
            return ((FilterItem)obj).Sequence.CompareTo(Sequence);
        }
    }
}
