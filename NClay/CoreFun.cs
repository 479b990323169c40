using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace NClay
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public static class CoreFun
    {
        /// <summary>
        /// The key of ECrypto and DCrypto is made once per process, so a text encrypted here can
        /// be read back only by the same running application.
        /// </summary>
        private static readonly byte[] mKey = CreateRandom(32);

        private static string mAppPath;

        /// <summary>
        /// 应用程序物理路径
        /// </summary>
        public static string AppPath
        {
            get { return mAppPath; }
            set { mAppPath = value; }
        }

        /// <summary>
        /// 获取类型上的属性
        /// </summary>
        public static T[] GetTypeAttributes<T>(Type type, bool inherit) where T : Attribute
        {
            return (T[])type.GetCustomAttributes(typeof(T), inherit);
        }

        /// <summary>
        /// 获取属性上的属性
        /// </summary>
        public static T[] GetPropertyAttributes<T>(PropertyInfo property, bool inherit) where T : Attribute
        {
            return (T[])property.GetCustomAttributes(typeof(T), inherit);
        }

        /// <summary>
        /// 字符串为null或空
        /// </summary>
        public static bool IsEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// 数组为null或空
        /// </summary>
        public static bool IsEmpty(string[] value)
        {
            return value == null || value.Length == 0;
        }

        /// <summary>
        /// 加密: AES with a random IV, returned as Base64 text of IV and cipher.
        /// </summary>
        public static string ECrypto(string value)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = mKey;
                aes.GenerateIV();
                byte[] data = Encoding.UTF8.GetBytes(value);
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    MemoryStream stream = new MemoryStream();
                    stream.Write(aes.IV, 0, aes.IV.Length);
                    byte[] cipher = enc.TransformFinalBlock(data, 0, data.Length);
                    stream.Write(cipher, 0, cipher.Length);
                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// 解密: the text must come from ECrypto of this process, or it throws.
        /// </summary>
        public static string DCrypto(string value)
        {
            byte[] data = Convert.FromBase64String(value);
            using (Aes aes = Aes.Create())
            {
                aes.Key = mKey;
                byte[] iv = new byte[16];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 16, data.Length - 16));
                }
            }
        }

        private static byte[] CreateRandom(int length)
        {
            byte[] result = new byte[length];
            using (RandomNumberGenerator r = RandomNumberGenerator.Create())
            {
                r.GetBytes(result);
            }
            return result;
        }
    }
}
