namespace NClay.Web.Service
{
    /// <summary>
    /// 输出方法
    /// </summary>
    public interface IOutputHandler
    {
        /// <summary>
        /// 默认格式化方式（XML、JSON）
        /// </summary>
        /// <param name="context">MVC上下文</param>
        /// <param name="presenter">Presenter</param>
        void Execute(IFormContext context, object presenter);

    }
}
