/*
 * Parses byte with byte.TryParse; values outside 0 to 255 fail.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成byte
    /// </summary>
    public class ToByte : ToValue<byte>
    {
        public ToByte() : base(byte.TryParse)
        {
        }
    }
}
