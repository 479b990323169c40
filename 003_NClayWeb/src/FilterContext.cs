/*
 * Carries the form context through a chain of filter handlers, held in a queue that the factory
 * fills in sorted order. Each Execute call runs the next handler and passes it this context, from
 * which it can call Execute again.
 */
using System;
using System.Collections.Generic;

namespace NClay.Web
{
    /// <summary>
    /// 过滤器上下文信息
    /// </summary>
    public class FilterContext
    {
        IFormContext mFormContext;
        Queue<Action<FilterContext>> mHandlers = new Queue<Action<FilterContext>>();

        /// <summary>
        /// 上下文对象
        /// </summary>
        /// <param name="context">MVCContext</param>
        public FilterContext(IFormContext context)
        {
            mFormContext = context;
        }

        /// <summary>
        /// MVC上下文
        /// </summary>
        public IFormContext MVCContext 
        {
            get
            {
                return mFormContext;
            }
        }

        /// <summary>
        /// 执行过滤器
        /// </summary>
        public void Execute()
        {
            // Dequeue throws InvalidOperationException when no handler is left.
            Action<FilterContext> action = Handlers.Dequeue();
            if (action != null) action(this);
        }

        internal Queue<Action<FilterContext>> Handlers
        {
            get { return mHandlers; }
        }
    }
}
