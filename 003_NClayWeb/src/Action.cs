using System;
using System.Reflection;

namespace NClay.Web
{
    /// <summary>
    /// 控制器方法: runs one public method of a controller for a page.
    /// </summary>
    public class Action
    {
        private MethodInfo mMethod;

        public Action(MethodInfo method)
        {
            mMethod = method;
        }

        /// <summary>
        /// Makes the controller and calls the method, each parameter taken from the request by its
        /// name: a type with a converter as one value, any other type bound with the name as prefix
        /// (leaveword.Title).
        /// </summary>
        public void Execute(IFormContext context)
        {
            ParameterInfo[] parameters = mMethod.GetParameters();
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                values[i] = Binders.ConverterFactory.Converters.ContainsKey(type)
                    ? context.GetParam(type, parameters[i].Name)
                    : context.BindObject(type, parameters[i].Name);
            }
            mMethod.Invoke(Activator.CreateInstance(mMethod.DeclaringType), values);
        }
    }
}
