using System.Collections.Generic;
using NClay.Data.Mappings;

namespace NClay.Data.Expressions
{
    /// <summary>
    /// 查询表达式: a condition made from fields, run against the table of an entity type. A new
    /// Expression() has no condition and so covers every row. Values stand as ? in the text and
    /// always go to the database as parameters.
    /// </summary>
    public class Expression
    {
        private string mText;
        private List<object> mValues = new List<object>();

        public Expression() : this("")
        {
        }

        internal Expression(string text, params object[] values)
        {
            mText = text;
            mValues.AddRange(values);
        }

        /// <summary>
        /// 两个条件同时成立
        /// </summary>
        public static Expression operator &(Expression left, Expression right)
        {
            Expression result = new Expression("(" + left.mText + ") AND (" + right.mText + ")");
            result.mValues.AddRange(left.mValues);
            result.mValues.AddRange(right.mValues);
            return result;
        }

        /// <summary>
        /// 列出符合条件的记录
        /// </summary>
        /// <param name="orders">排序, such as field.DESC</param>
        public IList<T> List<T>(params Expression[] orders) where T : new()
        {
            List<object> values = new List<object>();
            string sql = "SELECT * FROM " + TableOf<T>() + Where(values);
            if (orders.Length > 0)
                sql += " ORDER BY " + Join(orders, values);
            return DaoContext.Query<T>(sql, values);
        }

        /// <summary>
        /// 编辑符合条件的记录
        /// </summary>
        /// <param name="sets">新值, such as field.Set(value)</param>
        public int Edit<T>(params Expression[] sets)
        {
            List<object> values = new List<object>();
            string sql = "UPDATE " + TableOf<T>() + " SET " + Join(sets, values);
            sql += Where(values);
            return DaoContext.Execute(sql, values);
        }

        /// <summary>
        /// 删除符合条件的记录
        /// </summary>
        public int Delete<T>()
        {
            List<object> values = new List<object>();
            string sql = "DELETE FROM " + TableOf<T>() + Where(values);
            return DaoContext.Execute(sql, values);
        }

        /// <summary>
        /// 记录数
        /// </summary>
        public int CountOf<T>()
        {
            return System.Convert.ToInt32(Aggregate<T>("COUNT(*)"));
        }

        /// <summary>
        /// 合计; null when no row matches
        /// </summary>
        public object SumOf<T>(Field field)
        {
            return Aggregate<T>("SUM(" + Quote(field.Name) + ")");
        }

        /// <summary>
        /// 最大值; null when no row matches
        /// </summary>
        public object MaxOf<T>(Field field)
        {
            return Aggregate<T>("MAX(" + Quote(field.Name) + ")");
        }

        internal static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        private object Aggregate<T>(string function)
        {
            List<object> values = new List<object>();
            string sql = "SELECT " + function + " FROM " + TableOf<T>() + Where(values);
            return DaoContext.Scalar(sql, values);
        }

        private static string TableOf<T>()
        {
            return Quote(EntityMapper.Get(typeof(T)).Table);
        }

        private string Where(List<object> values)
        {
            if (mText == "")
                return "";
            values.AddRange(mValues);
            return " WHERE " + mText;
        }

        private static string Join(Expression[] items, List<object> values)
        {
            string[] texts = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                texts[i] = items[i].mText;
                values.AddRange(items[i].mValues);
            }
            return string.Join(",", texts);
        }
    }
}
