/*
 * Creates an instance of a type and fills its writable properties from string name/value pairs.
 * The constructor reflects the public instance properties once into PropertyHandler entries. Bind
 * then creates a fresh instance, looks each value up under three key forms, and converts it
 * through either a ConverterAttribute or a converter registered for the property's type.
 */
using NClay.Web.Binders;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System;
using System.Web;
using System.Web.Routing;


namespace NClay.Web.Binders
{
    /// <summary>
    /// 对象绑定
    /// </summary>
    public class ObjectBuilder
    {
        private Type mObjectType;
        /// <summary>
        /// Properties returns this same list, so anything added through either is seen by Bind.
        /// </summary>
        public IList<PropertyHandler> mProperties = new List<PropertyHandler>();

        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <param name="objecttype">绑定对象的类型</param>
        public ObjectBuilder(Type objecttype)
        {
            mObjectType = objecttype;
            OnInit();
        }

        /// <summary>
        /// 绑定对象的类型
        /// </summary>
        public Type ObjectType
        {
            get
            {
                return mObjectType;
            }
        }

        protected void OnInit()
        {
            var properties = ObjectType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var property in properties)
            {
                // Indexers appear as a property named Item that takes parameters. They can't be
                // filled by name, so they are left out.
                if (property.Name == "Item" && property.GetGetMethod().GetParameters().Length > 0)
                    continue;
                this.Properties.Add(new PropertyHandler(property));
            }
        }
        /// <summary>
        /// 获取解析的属性信息
        /// </summary>
        public IList<PropertyHandler> Properties
        {
            get
            {
                return mProperties;
            }

        }

        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <param name="values">绑定的值</param>
        /// <param name="prefix">绑定的前缀</param>
        public object Bind(NameValueCollection values, string prefix)
        {
            var result = System.Activator.CreateInstance(ObjectType);
            // Value types come back as their default instance with no properties set.
            if (ObjectType.IsValueType)
                return result;
            if (prefix == null)
                prefix = "";
            string value;
            foreach (var property in this.Properties)
            {
                if (property.Property.CanWrite)
                {
                    // Keys are tried in this order. With prefix "user" and property Name, it tries
                    // "user.Name", then "user_Name", then "userName"; with no prefix, ".Name",
                    // "_Name", "Name". A key found in none of them still passes null to the
                    // converter.
                    value = values[prefix + "." + property.Property.Name];
                    if (value == null)
                        value = values[prefix + "_" + property.Property.Name];
                    if (value == null)
                        value = values[prefix + property.Property.Name];
                    BindProperty(ref result, property, value);
                }
            }
            return result;
        }

        /// <summary>
        /// 赋值属性
        /// </summary>
        /// <param name="obj">绑定的对像</param>
        /// <param name="property">绑定的属性</param>
        /// <param name="value">绑定的值</param>
        private void BindProperty(ref object obj, PropertyHandler property, string value)
        {
            // Only the first ConverterAttribute is used, and it takes precedence over the
            // registered converters.
            ConverterAttribute[] converAttr = (ConverterAttribute[])property.Property.GetCustomAttributes(typeof(ConverterAttribute), true);
            if (converAttr.Length > 0)
            {
                bool result = false;
                var newvalue = converAttr[0].ConvertTo(value, out result);
                // A failed conversion leaves the property at the value the new instance was
                // created with.
                if (result)
                    property.Set(obj, newvalue);
            }
            else
            {
                // The lookup is by the property's exact declared type. A property whose type has
                // no entry and no attribute is skipped.
                if (ConverterFactory.Converters.ContainsKey(property.Property.PropertyType))
                {
                    var converter = ConverterFactory.Converters[property.Property.PropertyType];
                    bool result;
                    var newvalue = converter.ConvertTo(value, out result);
                    if (result)
                        property.Set(obj, newvalue);
                }
            }
        }
    }
}
