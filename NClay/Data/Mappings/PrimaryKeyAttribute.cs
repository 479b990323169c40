using System;

namespace NClay.Data.Mappings
{
    /// <summary>
    /// 主键列; Sequence names the type that makes the key when DaoContext.IDSequence holds none
    /// for the entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : ColumnAttribute
    {
        private Type mSequence;

        public PrimaryKeyAttribute()
        {
        }

        public PrimaryKeyAttribute(string name) : base(name)
        {
        }

        /// <summary>
        /// 主键生成器类型
        /// </summary>
        public Type Sequence
        {
            get { return mSequence; }
            set { mSequence = value; }
        }
    }
}
