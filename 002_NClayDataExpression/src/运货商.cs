/*
 * Holds one row of the 运货商 table as a serializable object: 运货商ID is the int primary key, the two
 * strings are plain columns, and OnInit registers an identity sequence for this type.
 */
using System;
using NClay.Data.Mappings;

namespace NClayDataExpression
{
    /// <summary>
    /// 运货商实体
    /// </summary>
    [Serializable()]
    [TableMapperAttribute("运货商")]
    public class 运货商
    {
        public 运货商()
        { }

        [ColumnAttribute("电话")]
        public string 电话
        {
            get { return m电话; }
            set { m电话 = value; }
        }

        [ColumnAttribute("公司名称")]
        public string 公司名称
        {
            get { return m公司名称; }
            set { m公司名称 = value; }
        }

        [PrimaryKeyAttribute("运货商ID")]
        public int 运货商ID
        {
            get { return m运货商ID; }
            set { m运货商ID = value; }
        }

        #region 字段声明
        private string m电话;
        private string m公司名称;
        private int m运货商ID;
        #endregion
    }
}
