/*
 * Builds view objects and fills their properties marked with BindAttribute. The constructor
 * records each marked public instance property with its prefix and optional service type as a
 * ViewPropertyBind. CreateView has the IBindObject create the view, then sets each recorded
 * property from a further binding through that same context. GetView caches one ViewBind per view
 * type in a static table, so the reflection scan happens once per type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NClay.Web.Binders;

namespace NClay.Web
{
    internal class ViewBind
    {
        private Type mViewType;

        private IList<ViewPropertyBind> mBindProperties = new List<ViewPropertyBind>();

        public ViewBind(Type view)
        {
            OnInit(view);
        }
        private void OnInit(Type view)
        {
            mViewType = view;
            object[] arr;
            ViewPropertyBind attr;
            var properties = ViewType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo property = properties[i];
                // Attributes inherited from base declarations count, and only the first
                // BindAttribute found is read.
                arr = property.GetCustomAttributes(typeof(BindAttribute), true);
                if (arr.Length > 0)
                {
                    attr = new ViewPropertyBind();
                    attr.Property = property;
                    attr.Prefix = ((BindAttribute)arr[0]).Prefix;
                    attr.Service = ((BindAttribute)arr[0]).Service;
                    mBindProperties.Add(attr);
                }
            }
        }

        public Type ViewType
        {
            get
            {
                return mViewType;
            }
        }

        public IList<ViewPropertyBind> BindProperties
        {
            get
            {
                return mBindProperties;
            }
        }
        /// <summary>
        /// 创建视图
        /// </summary>
        public object CreateView(IBindObject context)
        {
            return OnCreateView(context);
        }
        /// <summary>
        /// 创建视图
        /// </summary>
        /// <param name="context">绑定对象</param>
        /// <returns>返回创建的视图</returns>
        private object OnCreateView(IBindObject context)
        {
            // The view instance itself comes from the context. The marked properties are then
            // overwritten in the order reflection returned them.
            var view = context.BindObject(ViewType);
            foreach (var bind in mBindProperties)
            {
                bind.OnBind(view, context);
            }
            return view;
        }

        public static ViewBind GetView(Type type)
        {
            if (!mViewTable.ContainsKey(type))
            {
                lock (typeof(ViewBind))
                {
                    // The second check inside the lock is needed because IDictionary.Add on the
                    // concurrent dictionary throws when the key already exists. Without it, two
                    // threads that both missed the first check would race to add the same type.
                    if (!mViewTable.ContainsKey(type))
                        mViewTable.Add(type, new ViewBind(type));
                }
            }
            return mViewTable[type];
        }

        private static IDictionary<Type, ViewBind> mViewTable = new System.Collections.Concurrent.ConcurrentDictionary<Type, ViewBind>();
    }

    internal class ViewPropertyBind
    {
        /// <summary>
        /// 绑定的属性
        /// </summary>
        public PropertyInfo Property
        {
            get;
            set;
        }

        public Type Service
        {
            get;
            set;
        }


        /// <summary>
        /// 获取或设置绑定属性的前缀
        /// </summary>
        public string Prefix
        {
            get;
            set;
        }
        /// <summary>
        /// 绑定属性
        /// </summary>
        /// <param name="view">绑定的对象</param>
        /// <param name="context">绑定上下文</param>
        public void Bind(object view, IBindObject context)
        {
            OnBind(view, context);
        }


        internal void OnBind(object view, IBindObject context)
        {
            object obj = null;
            // A Service type replaces the declared property type as the type to build. The prefix
            // is passed either way, so nested keys such as "prefix.Field" can be matched.
            if (Service != null)
                obj = context.BindObject(Service, this.Prefix);
            else
                obj = context.BindObject(Property.PropertyType, this.Prefix);
            // A bound property without a public setter, or a built object not assignable to the
            // property type, makes SetValue throw.
            Property.SetValue(view, obj, null);
        }
    }
}
