/*
 * Comma-joined values to byte[]; one out-of-range item fails the array.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成byte[]
    /// </summary>
    public class ToByteArray : ToArray<byte>
    {
        public ToByteArray() : base(new ToByte())
        {
        }
    }
}
