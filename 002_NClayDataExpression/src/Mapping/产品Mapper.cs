/*
 * Describes the 产品 table for the query API. The base Table gets the table name, and the
 * constructor creates one typed field object per column, each given its column name and this
 * mapper as owner. Program reaches it through DB.产品 and combines its fields into conditions,
 * updates and aggregates over 产品 entities.
 */
namespace NClayDataExpression.Mapping
{
    using NClay.Data.Mappings;

    /// <summary>
    /// 产品表的映射器对象
    /// </summary>
    public class 产品Mapper : Table
    {
        /// <summary>
        /// All fields are assigned here, so every property getter returns a non-null field once
        /// construction ends; the column name strings must match the ColumnAttribute names on the
        /// 产品 entity.
        /// </summary>
        public 产品Mapper() : base("产品")
        {
            mALL = new ObjectField("*", this);
            m产品ID = new NumberField("产品ID", this);
            m产品名称 = new StringField("产品名称", this);
            // MoneyField pairs with the decimal 单价 property on the entity, and Number16Field below
            // pairs with its Int16 quantities.
            m单价 = new MoneyField("单价", this);
            m单位数量 = new StringField("单位数量", this);
            m订购量 = new Number16Field("订购量", this);
            m供应商ID = new NumberField("供应商ID", this);
            m库存量 = new Number16Field("库存量", this);
            m类别ID = new NumberField("类别ID", this);
            m再订购量 = new Number16Field("再订购量", this);
            m中止 = new BooleanField("中止", this);
        }
                
        /// <summary>*</summary>
		public ObjectField ALL { get { return this.mALL; } }
        /// <summary>产品ID</summary>
		public NumberField 产品ID { get { return this.m产品ID; } }
        /// <summary>产品名称</summary>
		public StringField 产品名称 { get { return this.m产品名称; } }
        /// <summary>单价</summary>
		public MoneyField 单价 { get { return this.m单价; } }
        /// <summary>单位数量</summary>
		public StringField 单位数量 { get { return this.m单位数量; } }
        /// <summary>订购量</summary>
		public Number16Field 订购量 { get { return this.m订购量; } }
        /// <summary>供应商ID</summary>
		public NumberField 供应商ID { get { return this.m供应商ID; } }
        /// <summary>库存量</summary>
		public Number16Field 库存量 { get { return this.m库存量; } }
        /// <summary>类别ID</summary>
		public NumberField 类别ID { get { return this.m类别ID; } }
        /// <summary>再订购量</summary>
		public Number16Field 再订购量 { get { return this.m再订购量; } }
        /// <summary>中止</summary>
		public BooleanField 中止 { get { return this.m中止; } }

        private ObjectField mALL;
        private NumberField m产品ID;
        private StringField m产品名称;
        private MoneyField m单价;
        private StringField m单位数量;
        private Number16Field m订购量;
        private NumberField m供应商ID;
        private Number16Field m库存量;
        private NumberField m类别ID;
        private Number16Field m再订购量;
        private BooleanField m中止;
    }
}
