/*
 * A boolean column. It adds nothing to Field's comparisons.
 */
namespace NClay.Data.Mappings
{
    /// <summary>
    /// 布尔字段
    /// </summary>
    public class BooleanField : Field
    {
        public BooleanField(string name, Table table) : base(name, table)
        {
        }
    }
}
