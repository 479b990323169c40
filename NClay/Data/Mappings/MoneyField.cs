/*
 * A money column. It adds nothing to Field's comparisons.
 */
namespace NClay.Data.Mappings
{
    /// <summary>
    /// 货币字段
    /// </summary>
    public class MoneyField : Field
    {
        public MoneyField(string name, Table table) : base(name, table)
        {
        }
    }
}
