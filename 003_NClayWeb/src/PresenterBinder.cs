using System;
using System.Collections.Generic;
using System.Reflection;
using NClay.Web.Binders;

namespace NClay.Web
{
    /// <summary>
    /// Moves request values into a presenter's properties, and its properties into the page.
    /// </summary>
    public class PresenterBinder
    {
        private Type mPresenterType;
        private IList<ActionParameter> mProperties = new List<ActionParameter>();

        public PresenterBinder(Type presentertype)
        {
            mPresenterType = presentertype;
            foreach (PropertyInfo pi in presentertype.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                mProperties.Add(new ActionParameter(new PropertyHandler(pi)));
            }
        }

        /// <summary>
        /// Presenter类型
        /// </summary>
        public Type PresenterType
        {
            get { return mPresenterType; }
        }

        /// <summary>
        /// 每个公共属性
        /// </summary>
        public IList<ActionParameter> Properties
        {
            get { return mProperties; }
        }

        /// <summary>
        /// Sets each writable property that has a converter from the request value of its name; a
        /// missing value or one that does not convert leaves the property as it is.
        /// </summary>
        public void Bind(object presenter, IFormContext context)
        {
            foreach (ActionParameter item in mProperties)
            {
                PropertyInfo pi = item.PropertyHandler.Property;
                IStringConverter converter;
                if (!pi.CanWrite || !ConverterFactory.Converters.TryGetValue(pi.PropertyType, out converter))
                    continue;
                bool succeeded;
                object value = converter.ConvertTo((string)context.GetParam(item.Name), out succeeded);
                if (succeeded)
                    item.PropertyHandler.Set(presenter, value);
            }
        }

        /// <summary>
        /// 把每个可读属性放入页面上下文 (context[name])
        /// </summary>
        public void ImportContext(object presenter, IFormContext context)
        {
            foreach (ActionParameter item in mProperties)
            {
                if (item.PropertyHandler.Property.CanRead)
                    context[item.Name] = item.PropertyHandler.Get(presenter);
            }
        }
    }
}
