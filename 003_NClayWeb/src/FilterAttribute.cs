/*
 * Marks a class as a URL filter. A class may carry several of these, each pairing a URL regex with
 * a priority level and a sequence number, which the filter loader adds together to order the
 * filters.
 */
using System;

namespace NClay.Web
{    
    /// <summary>
    /// 过滤器属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class FilterAttribute : Attribute
    {
        FilterLevel mLevel;
        string mRegexURL;
        byte mSequence = 0;
        
        /// <summary>
        /// 过滤器属性构造函数
        /// </summary>
        /// <param name="regexurl">匹配URL的正则表达式</param>
        public FilterAttribute(string regexurl)
        {
            // A new attribute starts at FilterLevel.Low with sequence 0, the lowest order a filter
            // can get.
            Level = FilterLevel.Low;
            RegexURL = regexurl;
        }

        /// <summary>
        /// 级别
        /// </summary>
        public FilterLevel Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        /// <summary>
        /// 匹配URL的正则表达式
        /// </summary>
        public string RegexURL
        {
            get { return mRegexURL; }
            set { mRegexURL = value; }
        }

        /// <summary>
        /// 排序标志
        /// </summary>
        public byte Sequence 
        {
            get { return mSequence; }
            set { mSequence = value; }
        }


    }
}
