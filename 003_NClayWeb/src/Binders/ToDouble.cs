/*
 * Parses double with double.TryParse under the current culture's number format.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成double
    /// </summary>
    public class ToDouble : ToValue<double>
    {
        public ToDouble() : base(double.TryParse)
        {
        }
    }
}
