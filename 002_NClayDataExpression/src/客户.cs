/*
 * Holds one row of the 客户 table as a serializable object. TableMapperAttribute names the table,
 * and each property carries an attribute naming its column. Every property is a string, including
 * the key 客户ID, which sets this entity apart from the others with int keys; OnInit registers no
 * identity sequence for it, and 客户Mapper lists the same columns.
 */
using System;
using NClay.Data.Mappings;

namespace NClayDataExpression
{
    /// <summary>
    /// 客户实体
    /// </summary>
    [Serializable()]
    [TableMapperAttribute("客户")]
    public class 客户
    {
        /// <summary>
        /// A new instance has every property null, including 客户ID, until it is set.
        /// </summary>
        public 客户()
        { }

        [ColumnAttribute("城市")]
        public string 城市
        {
            get { return m城市; }
            set { m城市 = value; }
        }

        [ColumnAttribute("传真")]
        public string 传真
        {
            get { return m传真; }
            set { m传真 = value; }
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

        [ColumnAttribute("国家")]
        public string 国家
        {
            get { return m国家; }
            set { m国家 = value; }
        }

        /// <summary>
        /// Because the key is a string, its name here and the StringField name in 客户Mapper must
        /// agree; a mismatch would leave the two pointing at different columns.
        /// </summary>
        [PrimaryKeyAttribute("客户ID")]
        public string 客户ID
        {
            get { return m客户ID; }
            set { m客户ID = value; }
        }

        [ColumnAttribute("联系人头衔")]
        public string 联系人头衔
        {
            get { return m联系人头衔; }
            set { m联系人头衔 = value; }
        }

        [ColumnAttribute("联系人姓名")]
        public string 联系人姓名
        {
            get { return m联系人姓名; }
            set { m联系人姓名 = value; }
        }

        [ColumnAttribute("邮政编码")]
        public string 邮政编码
        {
            get { return m邮政编码; }
            set { m邮政编码 = value; }
        }

        #region 字段声明
        private string m城市;
        private string m传真;
        private string m地区;
        private string m地址;
        private string m电话;
        private string m公司名称;
        private string m国家;
        private string m客户ID;
        private string m联系人头衔;
        private string m联系人姓名;
        private string m邮政编码;
        #endregion
    }
}
