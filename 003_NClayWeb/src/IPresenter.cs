namespace NClay.Web
{
     /// <summary>
    /// Presenter Execute
    /// </summary>
    public interface IPresenter
    {
        /// <summary>
        /// IFormContext
        /// </summary>
        /// <param name="context">PresentContext</param>        
        void Execute(IFormContext context);
    }
}
