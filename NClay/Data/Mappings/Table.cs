/*
 * Holds a table name that is fixed at construction. Field instances point back to it as their
 * owner.
 */
namespace NClay.Data.Mappings
{
    /// <summary>
    /// 表映射对象
    /// </summary>
    public class Table
    {
        private string mName;

        public Table(string name)
        {
            mName = name;
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string Name
        {
            get { return mName; }
        }
    }
}
