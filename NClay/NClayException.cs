/*
 * The framework's error, raised for example for an unmapped entity type.
 */
using System;

namespace NClay
{
    /// <summary>
    /// 框架异常
    /// </summary>
    [Serializable]
    public class NClayException : Exception
    {
        public NClayException(string message) : base(message)
        {
        }
    }
}
