/*
 * Picks the public properties of a presenter type that are marked with OutputXmlAttribute, once.
 * It later writes each one's value from a presenter as an XML element named after the property.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace NClay.Web.Service
{
    /// <summary>
    /// Writes each property of a presenter marked with OutputXmlAttribute as an element.
    /// </summary>
    internal class PresenterXMLBuilder
    {
        private IList<Property> mProperties = new List<Property>();

        public PresenterXMLBuilder(Type type)
        {
            foreach (PropertyInfo pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (CoreFun.GetPropertyAttributes<OutputXmlAttribute>(pi, true).Length > 0)
                    mProperties.Add(new Property(pi));
            }
        }

        /// <summary>
        /// A presenter with no marked properties writes nothing.
        /// </summary>
        public void Builder(XmlWriter writer, object presenter)
        {
            foreach (Property item in mProperties)
            {
                // No enclosing element is written here, only one element per marked property.
                item.Writer.Write(writer, item.Name, item.Handler.Get(presenter));
            }
        }
    }
}
