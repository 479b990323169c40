namespace NClay.Web
{
    /// <summary>
    /// 绑定类型
    /// </summary>
    public enum BindContentType
    {
        /// <summary>
        /// 表单
        /// </summary>
        Form, 
        
        /// <summary>
        /// 查询字串
        /// </summary>        
        QueryString,

        /// <summary>
        /// 所有
        /// </summary>
        All
    }
}
