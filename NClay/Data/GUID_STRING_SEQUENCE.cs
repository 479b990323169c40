/*
 * Makes keys before the insert, as new Guid strings, 36 characters long.
 */
using System;
using System.Data;

namespace NClay.Data
{
    /// <summary>
    /// 主键为新Guid的字符串
    /// </summary>
    public class GUID_STRING_SEQUENCE : ISequence
    {
        public bool BeforeInsert
        {
            get { return true; }
        }

        public object GetValue(IDbConnection connection)
        {
            return Guid.NewGuid().ToString();
        }
    }
}
