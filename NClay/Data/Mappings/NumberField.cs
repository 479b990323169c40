/*
 * An integer column. It adds nothing to Field's comparisons.
 */
namespace NClay.Data.Mappings
{
    /// <summary>
    /// 整数字段
    /// </summary>
    public class NumberField : Field
    {
        public NumberField(string name, Table table) : base(name, table)
        {
        }
    }
}
