namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成uint
    /// </summary>
    public class ToUInt23 : ToValue<uint>
    {
        public ToUInt23() : base(uint.TryParse)
        {
        }
    }
}
