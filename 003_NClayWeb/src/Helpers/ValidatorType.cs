using System;

namespace NClay.Web.Helpers
{
    /// <summary>
    /// 验证类型
    /// </summary>
    public enum ValidatorType
    {
        /// <summary>
        /// 整数
        /// </summary>
        Int, 

        /// <summary>
        /// 数字
        /// </summary>        
        Number, 
        /// <summary>
        /// 日期
        /// </summary>        
        Date, 
        /// <summary>
        /// 字符串
        /// </summary>
        String        
    }
}
