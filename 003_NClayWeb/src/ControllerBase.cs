using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace NClay.Web
{
    /// <summary>
    /// 控制器基类
    /// </summary>
    public abstract class ControllerBase
    {
        /// <summary>
        /// The page of each request being handled, under its managed thread id; FormContext adds
        /// and removes it.
        /// </summary>
        internal static IDictionary<int, IFormContext> mContextTable = new ConcurrentDictionary<int, IFormContext>();

        /// <summary>
        /// 当前线程的表单上下文
        /// </summary>
        public IFormContext Context
        {
            get { return mContextTable[Thread.CurrentThread.ManagedThreadId]; }
        }
    }
}
