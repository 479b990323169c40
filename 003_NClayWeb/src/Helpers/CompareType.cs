namespace NClay.Web.Helpers
{
    /// <summary>
    /// 比较类型
    /// </summary>
    public enum CompareType
    {
        /// <summary>
        /// 等于
        /// </summary>
        Eq,

        /// <summary>
        /// 不等于
        /// </summary>
        Neq,

        /// <summary>
        /// 小于等于
        /// </summary>        
        Leq,

        /// <summary>
        /// 大于等于
        /// </summary>
        Req,

        /// <summary>
        /// 小于
        /// </summary>
        Le,

        /// <summary>
        /// 大于
        /// </summary>
        Ri
    }
}
