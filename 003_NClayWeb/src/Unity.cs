/*
 * Discovers types in the assemblies named in the framework's web configuration. GetAssemblies
 * loads one assembly for each child node named "assembly", in any letter case. GetConverHandlers
 * and GetPresenters scan every type of those assemblies. Each call loads and scans again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using NClay.Web.Binders;

namespace NClay.Web
{
    internal class Unity
    {
        public static IList<Assembly> GetAssemblies()
        {
            var list = new List<Assembly>();
            // With no Web section, the list is empty, so no converters or presenters are found.
            if (FrameWorkConfigHandler.Config.Web != null)
                foreach (XmlNode node in FrameWorkConfigHandler.Config.Web.ChildNodes)
                {
                    if (node.Name.ToLower() == "assembly")
                    {
                        // A node without a value attribute, or naming an assembly that can't be
                        // loaded, makes the whole call throw.
                        list.Add(Assembly.Load(node.Attributes["value"].Value));
                    }
                }
            return list;
        }

        public static IList<IConverHandler> GetConverHandlers()
        {
            var handlers = new List<IConverHandler>();

            foreach (Assembly assembly in GetAssemblies())
            {
                foreach (Type type in assembly.GetTypes())
                {
                    // Types are matched by the interface's full name; abstract types and interfaces
                    // are skipped. Activator.CreateInstance needs each matching type to have a
                    // public parameterless constructor.
                    if (!type.IsAbstract && type.GetInterface("NClay.Web.Binders.IConverHandler") != null)
                        handlers.Add((IConverHandler)Activator.CreateInstance(type));

                }
            }
            return handlers;
        }


        public static IList<Type> GetPresenters()
        {
            var presenters = new List<Type>();

            foreach (Assembly assembly in GetAssemblies())
            {
                foreach (Type type in assembly.GetTypes())
                {
                    // Unlike the converter scan, abstract types are not filtered here, and an
                    // interface that extends IPresenter also matches.
                    if (type.GetInterface("NClay.Web.IPresenter") != null)
                        presenters.Add(type);

                }
            }
            return presenters;
        }
    }
}
