using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NClay.Web.Binders
{
    /// <summary>
    /// Convert被用于HttpRequest的值。
    /// 由于考虑到函数反射效率问题，所以转换具有类型不变性约束。这个是和通常的Converter不相同的。
    /// </summary>
    static class ConverterFactory
    {
        /// <summary>
        /// Built once per process and shared by every binder. Lookup is by the exact declared type,
        /// so a nullable or derived type finds no entry unless it is registered itself.
        /// </summary>
        static IDictionary<Type, IStringConverter> mConverters;   

        /// <summary>
        /// Set once OnInit has filled mConverters, so no thread reads the table while it is built.
        /// </summary>
        static volatile bool mLoaded;

        /// <summary>
        /// Converer 字典集合
        /// </summary>
        public static IDictionary<Type, IStringConverter> Converters 
        {
            get
            {
                // OnInit checks for null again under the lock, so when several threads arrive
                // together only the first one builds the table, and the others wait for it.
                if (!mLoaded)
                {
                    lock (typeof(ConverterFactory))
                    {
                        OnInit();
                    }
                }
                return mConverters;
            }
        }                

        private static void OnInit()
        {
            if (mConverters != null) return;
            mConverters = new Dictionary<Type, IStringConverter>();            
            // Each array type has its own entry. The element converter is never reused for arrays
            // on its own.
            mConverters.Add(typeof(byte), new NClay.Web.Binders.ToByte());
            mConverters.Add(typeof(byte[]), new NClay.Web.Binders.ToByteArray());
            mConverters.Add(typeof(sbyte), new NClay.Web.Binders.ToSbyte());
            mConverters.Add(typeof(sbyte[]), new NClay.Web.Binders.ToSbyteArray());
            mConverters.Add(typeof(short), new NClay.Web.Binders.ToInt16());
            mConverters.Add(typeof(short[]), new NClay.Web.Binders.ToInt16Array());
            mConverters.Add(typeof(ushort), new NClay.Web.Binders.ToUInt16());
            mConverters.Add(typeof(ushort[]), new NClay.Web.Binders.ToUInt16Array());
            mConverters.Add(typeof(int), new NClay.Web.Binders.ToInt32());
            mConverters.Add(typeof(int[]), new NClay.Web.Binders.ToInt32Array());
            mConverters.Add(typeof(uint), new NClay.Web.Binders.ToUInt32());
            mConverters.Add(typeof(uint[]), new NClay.Web.Binders.ToUInt32Array());
            mConverters.Add(typeof(long), new NClay.Web.Binders.ToLong());
            mConverters.Add(typeof(long[]), new NClay.Web.Binders.ToLongArray());
            mConverters.Add(typeof(ulong), new NClay.Web.Binders.ToULong());
            mConverters.Add(typeof(ulong[]), new NClay.Web.Binders.ToULongArray());
            mConverters.Add(typeof(char), new NClay.Web.Binders.ToChar());
            mConverters.Add(typeof(char[]), new NClay.Web.Binders.ToCharArray());
            mConverters.Add(typeof(DateTime), new NClay.Web.Binders.ToDateTime());
            mConverters.Add(typeof(DateTime[]), new NClay.Web.Binders.ToDateTimeArray());
            mConverters.Add(typeof(decimal), new NClay.Web.Binders.ToDecimal());
            mConverters.Add(typeof(decimal[]), new NClay.Web.Binders.ToDecimalArray());
            mConverters.Add(typeof(float), new NClay.Web.Binders.ToFloat());
            mConverters.Add(typeof(float[]), new NClay.Web.Binders.ToFloatArray());
            mConverters.Add(typeof(double), new NClay.Web.Binders.ToDouble());
            mConverters.Add(typeof(double[]), new NClay.Web.Binders.ToDoubleArray());
            mConverters.Add(typeof(string[]), new NClay.Web.Binders.ToStringArray());
            mConverters.Add(typeof(string), new NClay.Web.Binders.ToString());
            mConverters.Add(typeof(bool), new NClay.Web.Binders.ToBool());
            mConverters.Add(typeof(bool[]), new NClay.Web.Binders.ToBoolArray());
            mConverters.Add(typeof(File), new NClay.Web.Binders.UpLoadFile());
            // The interface and the concrete list type are both registered because lookup matches
            // the declared type exactly.
            mConverters.Add(typeof(IList<File>), new NClay.Web.Binders.UpLoadFileList());
            mConverters.Add(typeof(List<File>), new NClay.Web.Binders.UpLoadFileList());
            // This runs after the built-in entries so that configured handlers can add converters
            // or replace them. A handler that calls Add for a type already present makes
            // Dictionary throw ArgumentException, so replacing needs the indexer.
            LoadConfig();
            mLoaded = true;
        }

        private static void LoadConfig()
        {
            // Handlers run in the order Unity.GetConverHandlers yields them, and each one sees the
            // changes made by the handlers before it.
            foreach (var item in Unity.GetConverHandlers())
            {
                item.Execute(mConverters);
            }
        }
    }

    /// <summary>
    /// Converter Attribute on parameter or propery.
    /// Define a way to convert a string to a certain type of value. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property |  AttributeTargets.Parameter)]
    public class ConverterAttribute:Attribute,IStringConverter
    {
        Type mConverterType;
        string mDefaultValue;
        /// <summary>
        /// This cache is shared by all ConverterAttribute instances. It holds one converter object
        /// per converter type, reused for every property, parameter and request.
        /// </summary>
        static IDictionary<Type, IStringConverter> mConverters = new System.Collections.Concurrent.ConcurrentDictionary<Type, IStringConverter>();


        /// <summary>
        /// Conveter Attribute Constructor
        /// </summary>
        /// <param name="convertertype">Converter type must derivate from the interface IStringConverter</param>
        public ConverterAttribute(Type convertertype)
        {
            // convertertype must implement IStringConverter and have a public parameterless
            // constructor. This is only checked at the first conversion, when the Activator result
            // is cast.
            mConverterType = convertertype;
        }

        /// <summary>
        /// Converter contructor
        /// </summary>
        /// <param name="convertertype">Converter type must derivate from the interface IStringConverter</param>
        /// <param name="defvalue">Default value whenValue is empty</param>
        public ConverterAttribute(Type convertertype,string defvalue)
        {
            mConverterType = convertertype;
            mDefaultValue = defvalue;
        }

        /// <summary>
        /// Converter type
        /// </summary>
        public Type ConverterType
        {
            get { return mConverterType; }
        }

        /// <summary>
        /// Default value whenValue is empty
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return mDefaultValue;
            }
            set
            {
                mDefaultValue = value;
            }
        }

        /// <summary>
        /// get the cached converter instance of ConverterType, creating it if needed
        /// </summary>
        /// <returns>IConveter实例</returns>
        protected IStringConverter CreateInstance()
        {
            // The read outside the lock is the fast path. The lock guards creation so each
            // converter type is instantiated once.
            if (mConverters.ContainsKey(ConverterType)) return mConverters[ConverterType];
            lock (typeof(ConverterAttribute))
            {
                if (!mConverters.ContainsKey(ConverterType))
                {
                    mConverters.Add(ConverterType, (IStringConverter)Activator.CreateInstance(ConverterType));
                }
                return mConverters[ConverterType];
            }
        }
        /// <summary>
        /// implement IStringConverter interface
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="succeeded">If convert is Succeeded it is true,otherwise false</param>        
        /// <returns>convert Value</returns>
        public object ConvertTo(string value, out bool succeeded)
        {
            // Only null falls back to DefaultValue, and an empty string is passed on unchanged.
            // With no DefaultValue set, null reaches the converter.
            string va = value ?? DefaultValue;
            return CreateInstance().ConvertTo(va, out succeeded);
        }
    }
}
