using System;
using System.Collections.Generic;

namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换接口
    /// Value -> Target
    /// 类型不变性
    /// </summary>
    public interface IConverHandler
    {
        /// <summary>
        /// 执行转换方法
        /// </summary>
        /// <param name="convertable">转换方法字典</param>
        void Execute(IDictionary<System.Type, IStringConverter> convertable);
        
    }
}
