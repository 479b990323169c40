/*
 * Marks a property as a mapped column. EntityMapper uses Name as the column's key, so Name must be
 * set, either here or through the property.
 */
using System;

namespace NClay.Data.Mappings
{
    /// <summary>
    /// 属性对应的列
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        private string mName;

        public ColumnAttribute()
        {
        }

        public ColumnAttribute(string name)
        {
            mName = name;
        }

        /// <summary>
        /// 列名
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
    }
}
