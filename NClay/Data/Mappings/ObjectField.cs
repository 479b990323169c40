/*
 * An object column. It adds nothing to Field's comparisons.
 */
namespace NClay.Data.Mappings
{
    /// <summary>
    /// 对象字段
    /// </summary>
    public class ObjectField : Field
    {
        public ObjectField(string name, Table table) : base(name, table)
        {
        }
    }
}
