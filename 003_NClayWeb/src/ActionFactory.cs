using System;
using System.Collections.Generic;
using System.Reflection;

namespace NClay.Web
{
    /// <summary>
    /// Finds the controller method of a page: the controller whose Controller path is the page's
    /// folder, and its public method named as the page's file, case ignored.
    /// </summary>
    internal class ActionFactory
    {
        private static Dictionary<string, Action> mActions = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 获取页面的Action
        /// </summary>
        /// <param name="path">页面路径, such as ~/leaveword.aspx</param>
        /// <returns>Action, null when no controller method serves the page</returns>
        public static Action GetAction(string path)
        {
            lock (mActions)
            {
                Action result;
                if (!mActions.TryGetValue(path, out result))
                {
                    result = FindAction(path);
                    mActions.Add(path, result);
                }
                return result;
            }
        }

        private static Action FindAction(string path)
        {
            int index = path.LastIndexOf('/') + 1;
            string folder = path.Substring(0, index);
            string name = System.IO.Path.GetFileNameWithoutExtension(path.Substring(index));
            foreach (Assembly assembly in Unity.GetAssemblies())
            {
                foreach (Type type in assembly.GetTypes())
                {
                    ControllerAttribute[] attrs = CoreFun.GetTypeAttributes<ControllerAttribute>(type, false);
                    if (attrs.Length == 0 || !string.Equals(attrs[0].Path, folder, StringComparison.OrdinalIgnoreCase))
                        continue;
                    MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly);
                    if (method != null)
                        return new Action(method);
                }
            }
            return null;
        }
    }
}
