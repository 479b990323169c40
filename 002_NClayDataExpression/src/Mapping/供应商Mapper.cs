/*
 * Describes the 供应商 table for the query API. The table name goes to the base Table, and the
 * constructor builds one field object per column, each tied to this mapper. Every column is a
 * StringField except 供应商ID, a NumberField that matches the int key on the 供应商 entity; DB.供应商 holds
 * the shared instance.
 */
namespace NClayDataExpression.Mapping
{
    using NClay.Data.Mappings;

    /// <summary>
    /// 供应商表的映射器对象
    /// </summary>
    public class 供应商Mapper : Table
    {
        /// <summary>
        /// Field objects are all created here, so no getter returns null afterwards; each name
        /// string must stay equal to the matching ColumnAttribute or PrimaryKeyAttribute name on
        /// the entity.
        /// </summary>
        public 供应商Mapper() : base("供应商")
        {
            // This field is named with the SQL wildcard for every column rather than with one
            // column name.
            mALL = new ObjectField("*", this);
            m城市 = new StringField("城市", this);
            m传真 = new StringField("传真", this);
            m地区 = new StringField("地区", this);
            m地址 = new StringField("地址", this);
            m电话 = new StringField("电话", this);
            m公司名称 = new StringField("公司名称", this);
            m供应商ID = new NumberField("供应商ID", this);
            m国家 = new StringField("国家", this);
            m联系人头衔 = new StringField("联系人头衔", this);
            m联系人姓名 = new StringField("联系人姓名", this);
            m邮政编码 = new StringField("邮政编码", this);
        }
                
        /// <summary>*</summary>
		public ObjectField ALL { get { return this.mALL; } }
        /// <summary>城市</summary>
		public StringField 城市 { get { return this.m城市; } }
        /// <summary>传真</summary>
		public StringField 传真 { get { return this.m传真; } }
        /// <summary>地区</summary>
		public StringField 地区 { get { return this.m地区; } }
        /// <summary>地址</summary>
		public StringField 地址 { get { return this.m地址; } }
        /// <summary>电话</summary>
		public StringField 电话 { get { return this.m电话; } }
        /// <summary>公司名称</summary>
		public StringField 公司名称 { get { return this.m公司名称; } }
        /// <summary>供应商ID</summary>
		public NumberField 供应商ID { get { return this.m供应商ID; } }
        /// <summary>国家</summary>
		public StringField 国家 { get { return this.m国家; } }
        /// <summary>联系人头衔</summary>
		public StringField 联系人头衔 { get { return this.m联系人头衔; } }
        /// <summary>联系人姓名</summary>
		public StringField 联系人姓名 { get { return this.m联系人姓名; } }
        /// <summary>邮政编码</summary>
		public StringField 邮政编码 { get { return this.m邮政编码; } }

        private ObjectField mALL;
        private StringField m城市;
        private StringField m传真;
        private StringField m地区;
        private StringField m地址;
        private StringField m电话;
        private StringField m公司名称;
        private NumberField m供应商ID;
        private StringField m国家;
        private StringField m联系人头衔;
        private StringField m联系人姓名;
        private StringField m邮政编码;
    }
}
