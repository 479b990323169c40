/*
 * Comma-joined dates to DateTime[]; one unparsable date fails the whole array.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成System.DateTime[]
    /// </summary>
    public class ToDateTimeArray : ToArray<System.DateTime>
    {
        public ToDateTimeArray() : base(new ToDateTime())
        {
        }
    }
}
