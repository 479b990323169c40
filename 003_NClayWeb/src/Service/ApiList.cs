/*
 * Writes an HTML description of the service actions to the response. Without a "detial" query
 * value it lists every action from PresenterBinderFactory.ListActions, with links to its detail
 * page and to calling it. With that value, Detail shows the named action's parameters, marking
 * writable ones as Input and ones carrying OutputXmlAttribute as Output. Writable class-typed
 * inputs are expanded one level into their public properties.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Routing;
using System.Text;

namespace NClay.Web.Service
{
    internal class ApiList : IApiList
    {
        public void Render(System.IO.Stream stream, System.Web.HttpContext context)
        {
            // Output goes to context.Response.OutputStream; the stream argument is not written to.
            StreamWriter writer = new StreamWriter(context.Response.OutputStream, Encoding.UTF8);
            if (string.IsNullOrEmpty(context.Request.QueryString["detial"]))
            {
                List(writer, context);
            }
            else
            {
                Detail(context.Request["detial"], writer, context);
            }
            // Flushing without disposing sends the buffered text while keeping the response stream
            // open, since disposing a StreamWriter also closes the stream beneath it.
            writer.Flush();
        }

        private void List(StreamWriter writer, System.Web.HttpContext context)
        {
            writer.WriteLine("<table>");
            // Both placeholders receive the action name: it appears as the first cell, in the call
            // URL, and in both links.
            string Content = "<tr><td>{0}<td><td>/service.aspx?do={1}<td><a href=service.aspx?do=api&detial={1}>查看接口明细</a></td><td><a href=service.aspx?do={1}>调用</a></td></tr>";
            foreach (string action in PresenterBinderFactory.ListActions())
            {
                writer.WriteLine(string.Format(Content, action, action));
            }
            writer.WriteLine("</table>");
        }

        private void Detail(string action, StreamWriter writer, System.Web.HttpContext context)
        {
            PresenterBinder binder = PresenterBinderFactory.GetBinder(action);
            writer.WriteLine("<a href=service.aspx?do=api>返回</a>");
            writer.WriteLine(string.Format("<p>{0}<p>", HttpUtility.HtmlEncode(action)));
            writer.WriteLine("<ul>");
            foreach (ActionParameter item in binder.Properties)
            {
                var resultType = item.PropertyHandler.Property.PropertyType;
                var property = item.PropertyHandler.Property;
                var OutputXmls = CoreFun.GetPropertyAttributes<OutputXmlAttribute>(property, false);
                // Read-only parameters without OutputXmlAttribute are not listed at all.
                if (property.CanWrite || OutputXmls.Length > 0)
                {
                    writer.Write("<li>");
                    if (property.CanWrite)
                        writer.Write("[Input]");
                    if (OutputXmls.Length > 0)
                        writer.Write("[Output]");
                    writer.Write(item.Name + ":" + resultType);
                    // Only writable class types other than string and interfaces are expanded, and
                    // only one level deep. Example: an input of a type with Name and Age lists
                    // "Name:System.String" and "Age:System.Int32" beneath it.
                    if (resultType.IsClass && property.CanWrite && !resultType.IsInterface && resultType != typeof(string))
                    {
                        writer.WriteLine("<ul>");
                        foreach (PropertyInfo pi in resultType.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                        {
                            writer.Write("<li>");
                            writer.Write(pi.Name + ":" + pi.PropertyType + "");
                            writer.Write("</li>");
                        }
                        writer.WriteLine("</ul>");
                    }
                    writer.Write("</li>");
                }
            }
            writer.WriteLine("</ul>");
        }
    }
}
