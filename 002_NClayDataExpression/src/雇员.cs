/*
 * Holds one row of the 雇员 table as a serializable object, with TableMapperAttribute naming the
 * table and an attribute on each of the sixteen properties naming its column. 雇员ID carries
 * PrimaryKeyAttribute; the rest are columns, mostly strings, plus two DateTime dates and the int
 * 上级. Program does not use this type, and OnInit registers no identity sequence for it; 雇员Mapper
 * lists the same columns for queries.
 */
using System;
using NClay.Data.Mappings;

namespace NClayDataExpression
{
    /// <summary>
    /// 雇员实体
    /// </summary>
    [Serializable()]
    [TableMapperAttribute("雇员")]
    public class 雇员
    {
        /// <summary>
        /// On a new instance the strings are null, 雇员ID and 上级 are 0, and both dates are
        /// DateTime.MinValue (year 1) until set.
        /// </summary>
        public 雇员()
        { }

        [ColumnAttribute("备注")]
        public string 备注
        {
            get { return m备注; }
            set { m备注 = value; }
        }

        [ColumnAttribute("城市")]
        public string 城市
        {
            get { return m城市; }
            set { m城市 = value; }
        }

        /// <summary>
        /// 出生日期 and 雇用日期 are the two DateTime columns, paired with DateTimeField in 雇员Mapper.
        /// </summary>
        [ColumnAttribute("出生日期")]
        public DateTime 出生日期
        {
            get { return m出生日期; }
            set { m出生日期 = value; }
        }

        [ColumnAttribute("地区")]
        public string 地区
        {
            get { return m地区; }
            set { m地区 = value; }
        }

        [ColumnAttribute("地址")]
        public string 地址
        {
            get { return m地址; }
            set { m地址 = value; }
        }

        [ColumnAttribute("分机")]
        public string 分机
        {
            get { return m分机; }
            set { m分机 = value; }
        }

        [ColumnAttribute("雇用日期")]
        public DateTime 雇用日期
        {
            get { return m雇用日期; }
            set { m雇用日期 = value; }
        }

        [PrimaryKeyAttribute("雇员ID")]
        public int 雇员ID
        {
            get { return m雇员ID; }
            set { m雇员ID = value; }
        }

        [ColumnAttribute("国家")]
        public string 国家
        {
            get { return m国家; }
            set { m国家 = value; }
        }

        [ColumnAttribute("家庭电话")]
        public string 家庭电话
        {
            get { return m家庭电话; }
            set { m家庭电话 = value; }
        }

        [ColumnAttribute("名字")]
        public string 名字
        {
            get { return m名字; }
            set { m名字 = value; }
        }

        /// <summary>
        /// 上级 is an int column, not a key, so it uses ColumnAttribute; as a value type it reads 0
        /// until set.
        /// </summary>
        [ColumnAttribute("上级")]
        public int 上级
        {
            get { return m上级; }
            set { m上级 = value; }
        }

        [ColumnAttribute("头衔")]
        public string 头衔
        {
            get { return m头衔; }
            set { m头衔 = value; }
        }

        [ColumnAttribute("姓氏")]
        public string 姓氏
        {
            get { return m姓氏; }
            set { m姓氏 = value; }
        }

        [ColumnAttribute("邮政编码")]
        public string 邮政编码
        {
            get { return m邮政编码; }
            set { m邮政编码 = value; }
        }

        [ColumnAttribute("尊称")]
        public string 尊称
        {
            get { return m尊称; }
            set { m尊称 = value; }
        }

        #region 字段声明
        /// <summary>
        /// These are the backing fields, one per property, read and written directly by the
        /// accessors above.
        /// </summary>
        private string m备注;
        private string m城市;
        private DateTime m出生日期;
        private string m地区;
        private string m地址;
        private string m分机;
        private DateTime m雇用日期;
        private int m雇员ID;
        private string m国家;
        private string m家庭电话;
        private string m名字;
        private int m上级;
        private string m头衔;
        private string m姓氏;
        private string m邮政编码;
        private string m尊称;
        #endregion
    }
}
