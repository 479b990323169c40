using System;
using System.Web;
using NClay.Web.Binders;
using NClay.Web.Helpers;

namespace NClay.Web
{
    /// <summary>
    /// FilterFactory creates each IFilterHandler once per type through its public parameterless
    /// constructor and shares it across requests. Later filters run only if a handler calls
    /// FilterContext.Execute again.
    /// </summary>
    public delegate object EventWriteData<T>(T source);
    public delegate object EventWriteData();


    /// <summary>
    /// 过滤器
    /// </summary>
    public interface IFilterHandler
    {
        /// <summary>
        /// 执行过滤器执行内容
        /// </summary>
        /// <param name="context">过滤器上下文</param>
        void Execute(FilterContext context);
    }

    /// <summary>
    /// 表达提交上下文
    /// </summary>
    public interface IFormContext:IBindObject
    {
        /// <summary>
        /// HttpRequest对象
        /// </summary>
        HttpRequest Request { get; }

        /// <summary>
        /// HttpContext对象
        /// </summary>
        HttpContext HttpContext { get; }        

        /// <summary>
        /// HttpResponse对象
        /// </summary>
        HttpResponse Response { get; }

        /// <summary>
        /// 获取泛型参数的值
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="key">参数名</param>
        /// <returns>泛型</returns>
        T GetParam<T>(string key);

        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <param name="key">参数名</param>
        /// <returns>值</returns>
        object GetParam(string key);

        /// <summary>
        /// 获取制定类型的值
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="key">参数名</param>
        /// <returns>值</returns>
        object GetParam(Type type, string key);

        /// <summary>
        /// HttpServerUtility对象
        /// </summary>
        HttpServerUtility Server { get; }

        /// <summary>
        /// HttpSession对象
        /// </summary>
        System.Web.SessionState.HttpSessionState Session { get; }

        /// <summary>
        /// 异常信息
        /// </summary>
        Exception AppError { get; set; }

        /// <summary>
        /// 写Html帮助扩展类
        /// </summary>
        HtmlHelper HtmlHelper { get; }

        /// <summary>
        /// 获取存放在表单上下文中的值
        /// </summary>
        /// <typeparam name="T">泛型类型</typeparam>
        /// <param name="key">键</param>
        /// <returns>泛型值</returns>
        T GetData<T>(string key);

        /// <summary>
        /// 当是post请求，并且没有出现异常, PostError == !PostSucceed 
        /// </summary>
        bool PostSucceed { get; }

        /// <summary>
        /// 是Post，并且出现异常
        /// </summary>
        bool PostError { get; }

        /// <summary>
        /// 重载索引，读取ViewData值
        /// </summary>
        /// <param name="key">关键词</param>
        /// <returns></returns>
        object this[string key] { get; set; }

        /// <summary>
        /// 是表单提交
        /// </summary>
        bool Post { get; }
        /// <summary>
        /// 标签，可以用于存数的异常信息
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// 创建一个类型实例，编写客户端RIA服务接口
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <returns>泛型</returns>
        T CreateInstance<T>();

        /// <summary>
        /// 异常处理
        /// </summary>
        /// <param name="handler">异常处理方法</param>
        void Catch(Action<IFormContext> handler);

        /// <summary>
        /// 输出缓存的异常信息
        /// </summary>
        void OutException();

        /// <summary>
        /// 包含控制文件
        /// </summary>
        /// <param name="controlfile">控件文件路径</param>
        void Include(string controlfile);
    }
}
