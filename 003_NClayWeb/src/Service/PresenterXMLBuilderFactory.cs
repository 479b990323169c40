/*
 * Caches one PresenterXMLBuilder per presenter type, so the reflection over its properties runs
 * only on that type's first request.
 */
using System;
using System.Collections.Generic;

namespace NClay.Web.Service
{
    /// <summary>
    /// One PresenterXMLBuilder per presenter type, made on first use.
    /// </summary>
    internal class PresenterXMLBuilderFactory
    {
        private static Dictionary<Type, PresenterXMLBuilder> mBuilders = new Dictionary<Type, PresenterXMLBuilder>();

        public static PresenterXMLBuilder GetBuilder(Type type)
        {
            // The lock covers lookup and insert together. Without it, two threads could both miss
            // and the second Add would throw on the duplicate key.
            lock (mBuilders)
            {
                PresenterXMLBuilder result;
                if (!mBuilders.TryGetValue(type, out result))
                {
                    result = new PresenterXMLBuilder(type);
                    mBuilders.Add(type, result);
                }
                return result;
            }
        }
    }
}
