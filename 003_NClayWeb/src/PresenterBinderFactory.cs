using System;
using System.Collections.Generic;
using System.Web;

namespace NClay.Web
{
    /// <summary>
    /// Caches one PresenterBinder per presenter type and one per action name, built once from
    /// Unity.GetPresenters on first use.
    /// </summary>
    internal class PresenterBinderFactory
    {
        static IDictionary<Type, PresenterBinder> mBinders = null;

        static IDictionary<string, PresenterBinder> mNameMapBinders = null;

        /// <summary>
        /// Set once InitFactory has filled both tables, so no thread reads them while they are built.
        /// </summary>
        static volatile bool mInited;

        public static PresenterBinder GetBinder<T>()
            where T:IPresenter
        {
            Init();
            // Throws KeyNotFoundException if T was not among the presenters listed by
            // Unity.GetPresenters.
            return mBinders[typeof(T)];
        }

        /// <summary>
        /// 所有Action列表
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> ListActions()
        {
            Init();
            return mNameMapBinders.Keys;
        }

        private static void Init()
        {
            // Double-checked lock so InitFactory runs once; mInited is set only after the loop has
            // filled the tables, so another thread waits at the lock until then.
            if (!mInited)
            {
                lock (typeof(PresenterBinderFactory))
                {
                    if (mBinders == null)
                    {
                        InitFactory();
                    }
                }
            }
        }

        public static PresenterBinder GetBinder(string actionname)
        {
            Init();
            // Lookup is exact against lower-cased keys, so a caller must pass the action name
            // already lower-cased.
            if (!mNameMapBinders.ContainsKey(actionname))
                throw new NClayException(string.Format("[{0}]Action Not Found!", actionname));
            return mNameMapBinders[actionname];
        }

        private static void InitFactory()
        {
            mBinders = new Dictionary<Type, PresenterBinder>();
            mNameMapBinders = new Dictionary<string, PresenterBinder>();
            IList<Type> presenters = Unity.GetPresenters();
            PresenterBinder binder;
            string actionname;
            Service.ActionMapperAttribute[] attrs;
            foreach (var type in presenters)
            {
                binder = new PresenterBinder(type);
                mBinders.Add(type, binder);
                attrs = CoreFun.GetTypeAttributes<Service.ActionMapperAttribute>(type, false);
                if (attrs.Length > 0)
                {
                    // Action names are lower-cased before they are stored; with two presenters
                    // mapping to the same name, the first one listed keeps it and later ones are
                    // dropped silently.
                    actionname = attrs[0].Name.ToLower();
                    if (!mNameMapBinders.ContainsKey(actionname))
                        mNameMapBinders.Add(actionname, binder);
                }
            }
            mInited = true;
        }
    }
}
