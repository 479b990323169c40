using NClay.Data.Expressions;

namespace NClay.Data.Mappings
{
    /// <summary>
    /// 字段映射对象: a column of a Table. Comparing a field with a value makes a condition whose
    /// value is sent as a parameter.
    /// </summary>
    public abstract class Field
    {
        private string mName;
        private Table mTable;

        protected Field(string name, Table table)
        {
            mName = name;
            mTable = table;
        }

        /// <summary>
        /// 列名
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// 所属表
        /// </summary>
        public Table Table
        {
            get { return mTable; }
        }

        /// <summary>
        /// 降序排列
        /// </summary>
        public Expression DESC
        {
            get { return new Expression(Expression.Quote(Name) + " DESC"); }
        }

        /// <summary>
        /// 赋值, for Expression.Edit
        /// </summary>
        public Expression Set(object value)
        {
            return Compare("=", value);
        }

        private Expression Compare(string op, object value)
        {
            return new Expression(Expression.Quote(Name) + op + "?", value);
        }

        public static Expression operator ==(Field field, object value)
        {
            return field.Compare("=", value);
        }

        public static Expression operator !=(Field field, object value)
        {
            return field.Compare("<>", value);
        }

        public static Expression operator >(Field field, object value)
        {
            return field.Compare(">", value);
        }

        public static Expression operator <(Field field, object value)
        {
            return field.Compare("<", value);
        }
    }
}
