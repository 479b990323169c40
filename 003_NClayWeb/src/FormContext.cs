/*
 * Runs each request through a per-URL filter chain and then an action, and keeps per-request state
 * for the page, its views and its presenter. OnPreInit registers the page under the current thread
 * id, runs the filters queued for the raw URL with the action queued last, and unregisters in a
 * finally block. A string-keyed Hashtable, with keys lowercased and the last read cached, holds
 * values that views and controls read back. Request values are either converted one at a time
 * through ConverterFactory or bound into whole objects by an ObjectBuilder, which is cached per
 * type for all pages. FormContext<T> creates a presenter, binds the request into it, runs it, and
 * records any failure in AppError so PostSucceed, PostError and OutException can react.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Web;
using System.Web.UI;

using NClay;
using NClay.Web.Helpers;

namespace NClay.Web
{
    public partial class FormContext:
        System.Web.UI.Page,
        IFormContext,
        IBindObject
    {
        /// <summary>
        /// Static, so it is shared by every page in the app domain; CoreFun.AppPath is taken from
        /// the first request that reaches OnPreInit and is not changed afterwards.
        /// </summary>
        private static bool mSetAppPath = false;

        /// <summary>
        /// FormContext&lt;T&gt; keeps its presenter here, and Presenter reads it back with a cast.
        /// </summary>
        public object Tag { get; set; }

        protected override void OnPreInit(EventArgs e)
        {
            //生成一个线程上下文
            int threadid = System.Threading.Thread.CurrentThread.ManagedThreadId;
            // Registered before any filter runs, so code reached from the filters and the action
            // can find this page by thread id; the finally block removes the entry even when a
            // filter or the action throws.
            ControllerBase.mContextTable.Add(threadid, this);
            try
            {
                IFormContext iContext = this;
                //设置页面绝对路径
                if (!mSetAppPath)
                {
                    CoreFun.AppPath = iContext.Request.PhysicalApplicationPath;
                    mSetAppPath = true;
                }
                //装配过滤器
                //处理最后执行的Action
                FilterContext filterContext = FilterFactory.GetFilterContextByURL(Request.RawUrl, this);
                // Enqueued after FilterFactory has filled the queue for this URL, so the action is
                // the last handler in the chain.
                filterContext.Handlers.Enqueue(
                    delegate(FilterContext e_)
                    {
                        this.OnExecuteAction();
                    });
                filterContext.Execute();
            }
            catch (Exception perr)
            {
                throw perr;
            }
            finally
            {
                ControllerBase.mContextTable.Remove(threadid);
            }
            //关闭ViewState
            this.EnableViewState = false;
            // ViewState is switched off and base.OnPreInit runs only after the action has
            // finished; if anything above throws, neither step happens.
            base.OnPreInit(e);
        }
        //执行Action
        protected virtual void OnExecuteAction()
        {
            // The app-relative path, such as ~/user/list.aspx, is the key ActionFactory looks up;
            // when no action matches, nothing runs.
            string name = Request.AppRelativeCurrentExecutionFilePath;
            Action execaction = ActionFactory.GetAction(name);
            if (execaction != null)
                execaction.Execute(this);
        }

        #region state
        /// <summary>
        /// Per-request store behind the string indexer; its keys are always lowercased by the
        /// indexer.
        /// </summary>
        System.Collections.Hashtable mProperties = new System.Collections.Hashtable();

        protected System.Collections.Hashtable Properties
        {
            get { return mProperties; }
        }
        #endregion
    }

    public partial class FormContext
    {
        HttpRequest IFormContext.Request
        {
            get { return Request; }
        }

        HttpResponse IFormContext.Response
        {
            get { return Response; }
        }

        /// <summary>
        /// Request.Params covers query string, form, cookies and server variables. If no converter
        /// is registered for type, or the conversion reports failure, a fresh instance from
        /// Activator.CreateInstance is returned instead; for int that is 0.
        /// </summary>
        public object GetParam(Type type, string key)
        {
            object v = Request.Params[key];
            if (NClay.Web.Binders.ConverterFactory.Converters.ContainsKey(type))
            {
                NClay.Web.Binders.IStringConverter conv = NClay.Web.Binders.ConverterFactory.Converters[type];
                object rd;
                bool p = false;
                rd = conv.ConvertTo(v as string, out p);
                if (p)
                    return rd;
            }
            return Activator.CreateInstance(type);
        }
        /// <summary>
        /// Unlike the public overload, a missing converter or a failed conversion gives default(T),
        /// which is null for a reference type.
        /// </summary>
        T IFormContext.GetParam<T>(string key)
        {
            object v = Request.Params[key];
            if (NClay.Web.Binders.ConverterFactory.Converters.ContainsKey(typeof(T)))
            {

                NClay.Web.Binders.IStringConverter conv = NClay.Web.Binders.ConverterFactory.Converters[typeof(T)];
                object rd;
                bool p = false;
                rd = conv.ConvertTo(v as string, out p);
                if (p)
                    return (T)rd;
            }
            return default(T);
        }


        T IBindObject.BindObject<T>(string prefix)
        {
            return ((IBindObject)this).BindObject<T>(prefix, BindContentType.All);
        }

        T IBindObject.BindObject<T>(string prefix, BindContentType bindtype)
        {
            return (T)BindObject(typeof(T), prefix, bindtype);
        }

        T IBindObject.BindObject<T>()
        {
            // This overload passes "" as prefix while BindObject(Type) passes null, so the two
            // entry points hand different prefixes to ObjectBuilder.Bind.
            return ((IBindObject)this).BindObject<T>("");
        }

        /// <summary>
        /// One ObjectBuilder per target type, shared by all pages and built on first use in
        /// GetObjectBuilder.
        /// </summary>
        static IDictionary<Type, NClay.Web.Binders.ObjectBuilder> mBindFactory = new System.Collections.Concurrent.ConcurrentDictionary<Type, NClay.Web.Binders.ObjectBuilder>();

        public object BindObject(Type type)
        {
            return BindObject(type, null);
        }

        public object BindObject(Type type, string prefix)
        {
            return BindObject(type, prefix, BindContentType.All);
        }

        public object BindObject(Type type, string prefix, BindContentType bindtype)
        {
            NClay.Web.Binders.ObjectBuilder builder = GetObjectBuilder(type);
            object result = null;
            // Any BindContentType other than the three cases below falls through and returns null.
            switch (bindtype)
            {
                case BindContentType.All:
                    result = builder.Bind(Request.Params, prefix);
                    break;
                case BindContentType.Form:
                    result = builder.Bind(Request.Form, prefix);
                    break;
                case BindContentType.QueryString:
                    result = builder.Bind(Request.QueryString, prefix);
                    break;
            }
            return result;
        }
    }

    public partial class FormContext:IFormContext
    {
        HttpServerUtility IFormContext.Server
        {
            get { return Server; }
        }

        System.Web.SessionState.HttpSessionState IFormContext.Session
        {
            get { return Session; }
        }

        /// <summary>
        /// Returns the raw string, or null when the key is absent, with no conversion.
        /// </summary>
        object IFormContext.GetParam(string key)
        {
            return Request.Params[key];
        }

        private static Binders.ObjectBuilder GetObjectBuilder(Type type)
        {
            // The lock-free read serves the common case; the second check inside the lock stops
            // two threads from both adding the same type, since IDictionary.Add on a
            // ConcurrentDictionary throws for a key that already exists.
            if (mBindFactory.ContainsKey(type))
                return mBindFactory[type];
            else
            {

                lock (typeof(FormContext))
                {
                    if (mBindFactory.ContainsKey(type))
                        return mBindFactory[type];
                    Binders.ObjectBuilder result = new Binders.ObjectBuilder(type);
                    mBindFactory.Add(type, result);
                    return result;
                }
            }
        }

        public bool Post
        {
            // The HTTP method is compared case-sensitively with "POST".
            get { return Request.RequestType == "POST"; }
        }

        /// <summary>
        /// 发生在提交错误时
        /// </summary>
        public Exception AppError
        {
            get { return mAppError; }
            set { mAppError = value; }
        }

        /// <summary>
        /// Written by Catch and by FormContext&lt;T&gt;.OnExecuteAction; read by PostSucceed,
        /// PostError and OutException.
        /// </summary>
        private Exception mAppError;

        /// <summary>
        /// 当前实例HtmlHelper
        /// </summary>
        public HtmlHelper HtmlHelper
        {
            get
            {
                // Built on first use and then reused for the rest of this page's request.
                if (mHtmlHelper == null)
                    mHtmlHelper = new HtmlHelper(this);
                return mHtmlHelper;
            }
        }

        private HtmlHelper mHtmlHelper;

        public IFormContext MVCContext
        {
            get { return this; }
        }

        /// <summary>
        /// 页面请求成功，Post请求成功完成
        /// </summary>
        public bool PostSucceed
        {
            get { return Request.RequestType == "POST" && AppError == null; }
        }

        /// <summary>
        /// Post请求执行失败with(AppError != null)
        /// </summary>
        public bool PostError
        {
            get { return Request.RequestType == "POST" && AppError != null; }
        }

        /// <summary>
        /// Unlike the ref overload, a missing key with a value-type T throws
        /// NullReferenceException, because null cannot be unboxed.
        /// </summary>
        public T GetData<T>(string key)
        {
            return (T)this[key];
        }

        public T GetData<T>(string key, ref bool isnull)
        {
            object result = this[key];
            isnull = (result == null);
            return isnull ? default(T) : (T)result;
        }

        /// <summary>
        /// One-entry cache of the last key read, so repeated reads of the same key skip the
        /// Hashtable lookup; the setter keeps it in step.
        /// </summary>
        private LastItem mLastObject;
        public object this[string key]
        {
            get
            {
                // Lowercasing makes "UserName" and "username" the same entry; a null key throws
                // NullReferenceException here.
                string chkey = key.ToLower();
                if(mLastObject!=null)
                    if (mLastObject.Key == chkey)
                        return mLastObject.Value;
                // A missing key returns null and leaves the cache as it was.
                if (Properties.ContainsKey(chkey))
                {
                    mLastObject = new LastItem()
                    {
                        Key = chkey,
                        Value = mProperties[chkey]
                    };
                    return mLastObject.Value;
                }
                else
                    return null;
            }
            set
            {
                string chkey = key.ToLower();
                if (Properties.ContainsKey(chkey))
                {
                    mProperties[chkey] = value;
                }
                else
                {
                    mProperties.Add(chkey, value);
                }
                // Without this update, a read of the cached key after a write would still return
                // the old value.
                if (mLastObject != null && mLastObject.Key == chkey)
                    mLastObject.Value = value;
            }
        }

        public T CreateInstance<T>()
        {
            ViewBind viewbind = ViewBind.GetView(typeof(T));
            // The object built by the ViewBind for T is cast to T, so a view that produces another
            // type throws InvalidCastException.
            object result = viewbind.CreateView(this);
            return (T)result;
        }

        /// <summary>
        /// Any exception from handler is stored in AppError rather than propagated; an earlier
        /// AppError is replaced only when the handler throws.
        /// </summary>
        public void Catch(Action<IFormContext> handler)
        {
            try
            {
                handler(this);
            }
            catch (Exception err)
            {
                AppError = err;
            }
        }

        private class LastItem
        {
            public string Key { get; set; }
            public object Value { get; set; }
        }

        /// <summary>
        /// 输出异常信息
        /// </summary>
        public void OutException()
        {
            // Clears whatever output is buffered and sends only the error message; Response.End
            // ends the request by throwing ThreadAbortException.
            if (AppError != null)
            {
                Response.Clear();
                Response.Write(AppError.Message);
                Response.Flush();
                Response.End();
            }
        }

        public HttpContext HttpContext
        {
            get { return this.Context; }
        }

        /// <summary>
        /// 载入UserControl
        /// <param name="controlfile">控件文件名XXX.ascx</param>
        /// </summary>
        public void Include(string controlfile)
        {
            // The .ascx is rendered straight to the response output at the point of the call and
            // is not added to the page's control tree.
            this.LoadControl(controlfile).RenderControl(new HtmlTextWriter(Response.Output));
        }
    }

    public class FormContext<T> : FormContext
        where T : IPresenter, new()
    {
        public FormContext()
        {
            // default(T) is null for a reference type, so those presenters come from
            // Activator.CreateInstance; for a value-type T the boxed default is non-null and that
            // default value is used.
            IPresenter presenter = default(T) as IPresenter;

            if (presenter != null)
            {
                presenter = default(T) as IPresenter;
            }
            else
                presenter = Activator.CreateInstance<T>();
            Presenter = (T)presenter;
        }

        public T Presenter
        {
            get
            {
                return (T)Tag;
            }
            set
            {
                Tag = value;
            }
        }

        protected override void OnExecuteAction()
        {
            // Request data is bound into the presenter before Execute. ImportContext runs in the
            // finally block even when Execute throws, and the exception is kept in AppError rather
            // than rethrown.
            PresenterBinder binder = PresenterBinderFactory.GetBinder<T>();
            binder.Bind(Presenter, this);
            try
            {
                Presenter.Execute(this);
            }
            catch (Exception err)
            {
                AppError = err;
            }
            finally
            {
                binder.ImportContext(Presenter, this);
            }
        }
    }
}
