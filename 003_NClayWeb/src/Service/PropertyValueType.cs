using System;
using System.Collections.Generic;

namespace NClay.Web.Service
{
     /// <summary>
    /// 往输出流里发数据与Entity实体属性类型相关。
    /// </summary>
    internal enum PropertyValueType
    {
        /// <summary>
        /// 值类型
        /// </summary>
        ValueType,

        /// <summary>
        /// 实体对象属性类型
        /// </summary>
        Object,

        /// <summary>
        /// 集合类型
        /// </summary>
        IEnumerable,

        /// <summary>
        /// 字典类型
        /// </summary>
        IDictionary
    }
}
