using System;

namespace NClay.Web.Service
{
    /// <summary>
    /// The page of service.aspx. ?do=api lists the actions (ApiList; &amp;detial=NAME shows one);
    /// ?do=NAME binds the presenter mapped to NAME from the request, runs it and writes its XML,
    /// an error into the Exception element. A presenter that ends the response itself (the
    /// captcha image) keeps what it wrote.
    /// </summary>
    public class ServicePage : FormContext
    {
        protected override void OnExecuteAction()
        {
            string action = Request.QueryString["do"];
            if (string.Equals(action, "api", StringComparison.OrdinalIgnoreCase))
            {
                new ApiList().Render(Response.OutputStream, Context);
                return;
            }
            object presenter = null;
            try
            {
                PresenterBinder binder = PresenterBinderFactory.GetBinder(action.ToLower());
                presenter = Activator.CreateInstance(binder.PresenterType);
                binder.Bind(presenter, this);
                ((IPresenter)presenter).Execute(this);
            }
            catch (Exception err)
            {
                AppError = err;
            }
            new XMLOutputHandler().Execute(this, presenter);
        }
    }
}
