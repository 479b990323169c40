namespace NClay.Web
{
    /// <summary>
    /// URL连接参数类
    /// </summary>
    public interface IUrlParams
    {
        /// <summary>
        /// 返回页面参数
        /// </summary>
        /// <returns></returns>
        string GetParamUrl();
    }
}
