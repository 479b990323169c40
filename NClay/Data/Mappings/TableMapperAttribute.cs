/*
 * Marks a class as an entity. EntityMapper reads Name as the table, and AddAssembly uses the
 * attribute to find the types to map.
 */
using System;

namespace NClay.Data.Mappings
{
    /// <summary>
    /// 实体对应的表
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableMapperAttribute : Attribute
    {
        private string mName;

        public TableMapperAttribute()
        {
        }

        public TableMapperAttribute(string name)
        {
            mName = name;
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
    }
}
