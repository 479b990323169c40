using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Reflection;
using NClay.Web.Binders;

namespace NClay.Web
{
    /// <summary>
    ///  IListConverer is a basic class.
    ///  A generic IList Converter.  
    /// </summary>
    /// <typeparam name="T">Generic</typeparam>
    public abstract class IListConverter<T>:  NClay.Web.Binders.IStringConverter where T : new()              
    {
        /// <summary>
        /// This field is static in a generic class, so it is cached once per closed type T and
        /// shared by every derived converter using the same T.
        /// </summary>
        private static volatile PropertyHandler[] mPHandlers;
        private static object mLockObject = new object();

        /// <summary>
        /// Prefix of the Name 
        /// </summary>
        protected abstract string Prefix { get; }


        /// <summary>
        /// Property Handlers
        /// This class handle property of some Type
        /// </summary>
        protected static PropertyHandler[] PHandlers
        {
            get
            {                
                if (mPHandlers == null)
                {
                    lock(mLockObject)
                    {
                        CreateHandlers();
                    }
                }
                return mPHandlers;
            }
        }

        private static void CreateHandlers()
        {
            if (mPHandlers == null)
            {
                // Only public instance properties of T are bound.
                PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                // The array is filled before it is published, so no thread sees a null handler.
                PropertyHandler[] handlers = new PropertyHandler[props.Length]; 
                for (int i = 0; i < props.Length; i++) 
                { 
                    handlers[i] = new PropertyHandler(props[i]); 
                }
                mPHandlers = handlers;
            }
        }

        /// <summary>
        /// implement IStringConverter
        /// A generic IList ，transformed from form control values.
        /// The page must have the form control with the name "Prefix+c". 
        /// </summary>
        /// <param name="value">unuse</param>
        /// <param name="succeeded">
        ///  If succeeded it is true , otherwise it is false
        /// </param>
        /// <returns>generic IList</returns>
        public object ConvertTo(string value, out bool succeeded)
        {
            // value is ignored. The rows come from the current request, so HttpContext.Current
            // must be available.
            HttpRequest request = HttpContext.Current.Request;
            int maxLen=0;
            string[] data;
            T item;
            IList<T> list=new List<T>();
            Dictionary<PropertyHandler, string[]> dataItem = new Dictionary<PropertyHandler, string[]>();
            NClay.Web.Binders.IStringConverter conv;
            bool sed;
            object obj;


            // Every property's value array is collected first, because the longest array decides
            // how many objects are built.
            foreach (var p in PHandlers)
            {
                data = GetPropertyValue(request, p.Property.Name);
                if (data != null)
                {
                    if (data.Length > maxLen) maxLen = data.Length;
                }
                dataItem.Add(p, data);
            }

            // Example: with Prefix "p", p.Name=[a,b] and p.Age=[3] give two items, and the second
            // keeps Age at its default. When no values match, the result is an empty list.
            for (int j = 0; j < maxLen; j++)
            {
                // Reference types get a new instance for each row, and value types start from
                // default(T).
                item = default(T) == null ? new T() : default(T);
                foreach (var p in PHandlers)
                {
                    data = dataItem[p];
                    if (data != null)
                    {
                        // If values exist for a property whose type has no registered converter,
                        // the indexer throws KeyNotFoundException.
                        conv = ConverterFactory.Converters[p.Property.PropertyType];
                        if (conv != null)
                        {
                            if (j < data.Length)
                            {
                                obj = conv.ConvertTo(data[j], out sed);
                                // A value that fails to convert leaves that property unset, and
                                // the whole call still reports success.
                                if (sed) p.Set(item, obj);
                            }
                        }
                    }                    
                }
                list.Add(item);
            }
            succeeded = true;
            return list;            
        }

        /// <summary>
        /// 多条件请求
        /// </summary>
        /// <param name="request">HttpRequest</param>
        /// <param name="name">控件名字</param>
        /// <returns>值</returns>
        private string[] GetPropertyValue(HttpRequest request, string name)
        {
            string[] data=null;

            // Names are tried as Prefix.Name, then PrefixName, then Prefix_Name, and the first
            // non-empty result wins. Params covers query string, form, cookies and server
            // variables.
            data = request.Params.GetValues(Prefix + "."+name);
            if (CoreFun.IsEmpty(data))
                data = request.Params.GetValues(Prefix + name);
            if (CoreFun.IsEmpty(data))
                data = request.Params.GetValues(Prefix +"_"+ name);            

            return data;
        }

    }
}
