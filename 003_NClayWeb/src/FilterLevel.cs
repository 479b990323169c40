namespace NClay.Web
{
    /// <summary>
    /// 过滤器优先级
    /// </summary>
    public enum FilterLevel
    {
        /// <summary>
        /// 高优先级 
        /// </summary>
        High = 256 << 6, 

        /// <summary>
        /// 默认级别
        /// </summary>
        Default = 128 << 6,

        /// <summary>
        /// 低优先级
        /// </summary>
        Low=64 << 6
    }
}
