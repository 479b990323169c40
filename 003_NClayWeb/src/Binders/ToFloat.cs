/*
 * Parses float with float.TryParse under the current culture's number format.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成float
    /// </summary>
    public class ToFloat : ToValue<float>
    {
        public ToFloat() : base(float.TryParse)
        {
        }
    }
}
