namespace NClay.Web
{
    /// <summary>
    /// Presenter基类: Execute keeps the context and calls OnExecute, which calls OnGet on a GET.
    /// </summary>
    public abstract class Presenter : IPresenter
    {
        private IFormContext mContext;

        /// <summary>
        /// 表单上下文
        /// </summary>
        public IFormContext Context
        {
            get { return mContext; }
        }

        public void Execute(IFormContext context)
        {
            mContext = context;
            OnExecute();
        }

        protected virtual void OnExecute()
        {
            if (Context.Request.RequestType == "GET")
                OnGet();
        }

        protected virtual void OnGet()
        {
        }
    }
}
