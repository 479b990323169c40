using System;
using System.Web;

namespace NClay.Web
{
    /// <summary>
    /// 数据绑定操作
    /// </summary>
    public interface IBindObject
    {
        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>                
        /// <param name="prefix">对象前缀</param>
        T BindObject<T>(string prefix);

        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>                
        /// <param name="prefix">对象前缀</param>
        /// <param name="bindtype">绑定类型</param>
        T BindObject<T>(string prefix, BindContentType bindtype);        

        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>        
        T BindObject<T>();

        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <param name="type">对象类型</param>
        object BindObject(Type type);

        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <param name="type">对象类型</param>
        /// <param name="prefix">对象前缀</param>
        object BindObject(Type type, string prefix);

        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <param name="type">对象类型</param>
        /// <param name="prefix">对象前缀</param>
        /// <param name="bindtype">绑定类型</param>
        object BindObject(Type type, string prefix, BindContentType bindtype);
    }
}
