/*
 * Reads and sets one property through reflection, using no index arguments. DaoContext converts
 * values to the property type with ChangeType before calling Set, and calls Get to collect values
 * for an insert.
 */
using System.Reflection;

namespace NClay
{
    /// <summary>
    /// 属性读写操作
    /// </summary>
    public class PropertyHandler
    {
        private PropertyInfo mProperty;

        public PropertyHandler(PropertyInfo property)
        {
            mProperty = property;
        }

        /// <summary>
        /// 属性信息
        /// </summary>
        public PropertyInfo Property
        {
            get { return mProperty; }
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        public void Set(object target, object value)
        {
            // The value must already be assignable to the property type, or reflection throws.
            mProperty.SetValue(target, value, null);
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        public object Get(object target)
        {
            return mProperty.GetValue(target, null);
        }
    }
}
