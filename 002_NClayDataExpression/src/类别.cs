/*
 * Holds one row of the 类别 table as a serializable object, with 类别ID marked as the int primary key
 * and the two text columns marked by ColumnAttribute; OnInit registers an identity sequence for
 * this type.
 */
using System;
using NClay.Data.Mappings;

namespace NClayDataExpression
{
    /// <summary>
    /// 类别实体
    /// </summary>
    [Serializable()]
    [TableMapperAttribute("类别")]
    public class 类别
    {
        public 类别()
        { }

        [PrimaryKeyAttribute("类别ID")]
        public int 类别ID
        {
            get { return m类别ID; }
            set { m类别ID = value; }
        }

        [ColumnAttribute("类别名称")]
        public string 类别名称
        {
            get { return m类别名称; }
            set { m类别名称 = value; }
        }

        [ColumnAttribute("说明")]
        public string 说明
        {
            get { return m说明; }
            set { m说明 = value; }
        }

        #region 字段声明
        private int m类别ID;
        private string m类别名称;
        private string m说明;
        #endregion
    }
}
