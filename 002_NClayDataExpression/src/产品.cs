/*
 * Holds one row of the 产品 table as a serializable object. TableMapperAttribute names the table,
 * PrimaryKeyAttribute marks 产品ID as the key, and each other property carries a ColumnAttribute
 * with its column name. Program receives instances from List<产品>() and DaoContext.Load<产品>(), and
 * the property types match the field types in 产品Mapper.
 */
using System;
using NClay.Data.Mappings;

namespace NClayDataExpression
{
    /// <summary>
    /// 产品实体
    /// </summary>
    [Serializable()]
    [TableMapperAttribute("产品")]
    public class 产品
    {
        /// <summary>
        /// A new instance starts with value-type defaults, e.g. 产品ID 0, 单价 0 and 中止 false, while
        /// 产品名称 is null.
        /// </summary>
        public 产品()
        { }

        [PrimaryKeyAttribute("产品ID")]
        public int 产品ID
        {
            get { return m产品ID; }
            set { m产品ID = value; }
        }

        [ColumnAttribute("产品名称")]
        public string 产品名称
        {
            get { return m产品名称; }
            set { m产品名称 = value; }
        }

        [ColumnAttribute("单价")]
        public decimal 单价
        {
            get { return m单价; }
            set { m单价 = value; }
        }

        [ColumnAttribute("单位数量")]
        public string 单位数量
        {
            get { return m单位数量; }
            set { m单位数量 = value; }
        }

        /// <summary>
        /// Int16 limits 订购量, 库存量 and 再订购量 to -32,768 through 32,767, the same width as their
        /// Number16Field mappers.
        /// </summary>
        [ColumnAttribute("订购量")]
        public Int16 订购量
        {
            get { return m订购量; }
            set { m订购量 = value; }
        }

        [ColumnAttribute("供应商ID")]
        public int 供应商ID
        {
            get { return m供应商ID; }
            set { m供应商ID = value; }
        }

        [ColumnAttribute("库存量")]
        public Int16 库存量
        {
            get { return m库存量; }
            set { m库存量 = value; }
        }

        [ColumnAttribute("类别ID")]
        public int 类别ID
        {
            get { return m类别ID; }
            set { m类别ID = value; }
        }

        [ColumnAttribute("再订购量")]
        public Int16 再订购量
        {
            get { return m再订购量; }
            set { m再订购量 = value; }
        }

        [ColumnAttribute("中止")]
        public Boolean 中止
        {
            get { return m中止; }
            set { m中止 = value; }
        }

        #region 字段声明
        private int m产品ID;
        private string m产品名称;
        private decimal m单价;
        private string m单位数量;
        private Int16 m订购量;
        private int m供应商ID;
        private Int16 m库存量;
        private int m类别ID;
        private Int16 m再订购量;
        private Boolean m中止;
       #endregion
    }
}
