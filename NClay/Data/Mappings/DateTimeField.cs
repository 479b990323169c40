/*
 * A date column. It adds nothing to Field's comparisons.
 */
namespace NClay.Data.Mappings
{
    /// <summary>
    /// 日期字段
    /// </summary>
    public class DateTimeField : Field
    {
        public DateTimeField(string name, Table table) : base(name, table)
        {
        }
    }
}
