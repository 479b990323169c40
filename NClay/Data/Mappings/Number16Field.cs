/*
 * A 16-bit integer column. It adds nothing to Field's comparisons.
 */
namespace NClay.Data.Mappings
{
    /// <summary>
    /// 16位整数字段
    /// </summary>
    public class Number16Field : Field
    {
        public Number16Field(string name, Table table) : base(name, table)
        {
        }
    }
}
