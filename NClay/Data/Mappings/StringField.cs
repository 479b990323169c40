/*
 * A string column. It adds nothing to Field's comparisons.
 */
namespace NClay.Data.Mappings
{
    /// <summary>
    /// 字符字段
    /// </summary>
    public class StringField : Field
    {
        public StringField(string name, Table table) : base(name, table)
        {
        }
    }
}
