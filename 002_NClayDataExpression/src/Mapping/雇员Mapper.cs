/*
 * Describes the 雇员 table for the query API; at sixteen columns plus the "*" field, it is the
 * widest mapper here. The base Table receives the table name, and the constructor creates each
 * field with its column name and this mapper as owner. Field types follow the 雇员 entity's property
 * types, with DateTimeField for the two dates and NumberField for the int columns. DB.雇员 holds the
 * shared instance.
 */
namespace NClayDataExpression.Mapping
{
    using NClay.Data.Mappings;

    /// <summary>
    /// 雇员表的映射器对象
    /// </summary>
    public class 雇员Mapper : Table
    {
        /// <summary>
        /// Each field is assigned here, so every getter returns a non-null field after
        /// construction; the name strings must equal the attribute names on the 雇员 entity, or the
        /// two descriptions of the table drift apart.
        /// </summary>
        public 雇员Mapper() : base("雇员")
        {
            // The "*" field carries the SQL wildcard name rather than a single column.
            mALL = new ObjectField("*", this);
            m备注 = new StringField("备注", this);
            m城市 = new StringField("城市", this);
            // DateTimeField pairs with the DateTime 出生日期 property; 雇用日期 below follows the same
            // pairing.
            m出生日期 = new DateTimeField("出生日期", this);
            m地区 = new StringField("地区", this);
            m地址 = new StringField("地址", this);
            m分机 = new StringField("分机", this);
            m雇用日期 = new DateTimeField("雇用日期", this);
            // 雇员ID is the key column on the entity, while 上级 below is a plain int column that also
            // uses NumberField.
            m雇员ID = new NumberField("雇员ID", this);
            m国家 = new StringField("国家", this);
            m家庭电话 = new StringField("家庭电话", this);
            m名字 = new StringField("名字", this);
            m上级 = new NumberField("上级", this);
            m头衔 = new StringField("头衔", this);
            m姓氏 = new StringField("姓氏", this);
            m邮政编码 = new StringField("邮政编码", this);
            m尊称 = new StringField("尊称", this);
        }
                
        /// <summary>*</summary>
		public ObjectField ALL { get { return this.mALL; } }
        /// <summary>备注</summary>
		public StringField 备注 { get { return this.m备注; } }
        /// <summary>城市</summary>
		public StringField 城市 { get { return this.m城市; } }
        /// <summary>出生日期</summary>
		public DateTimeField 出生日期 { get { return this.m出生日期; } }
        /// <summary>地区</summary>
		public StringField 地区 { get { return this.m地区; } }
        /// <summary>地址</summary>
		public StringField 地址 { get { return this.m地址; } }
        /// <summary>分机</summary>
		public StringField 分机 { get { return this.m分机; } }
        /// <summary>雇用日期</summary>
		public DateTimeField 雇用日期 { get { return this.m雇用日期; } }
        /// <summary>雇员ID</summary>
		public NumberField 雇员ID { get { return this.m雇员ID; } }
        /// <summary>国家</summary>
		public StringField 国家 { get { return this.m国家; } }
        /// <summary>家庭电话</summary>
		public StringField 家庭电话 { get { return this.m家庭电话; } }
        /// <summary>名字</summary>
		public StringField 名字 { get { return this.m名字; } }
        /// <summary>上级</summary>
		public NumberField 上级 { get { return this.m上级; } }
        /// <summary>头衔</summary>
		public StringField 头衔 { get { return this.m头衔; } }
        /// <summary>姓氏</summary>
		public StringField 姓氏 { get { return this.m姓氏; } }
        /// <summary>邮政编码</summary>
		public StringField 邮政编码 { get { return this.m邮政编码; } }
        /// <summary>尊称</summary>
		public StringField 尊称 { get { return this.m尊称; } }

        private ObjectField mALL;
        private StringField m备注;
        private StringField m城市;
        private DateTimeField m出生日期;
        private StringField m地区;
        private StringField m地址;
        private StringField m分机;
        private DateTimeField m雇用日期;
        private NumberField m雇员ID;
        private StringField m国家;
        private StringField m家庭电话;
        private StringField m名字;
        private NumberField m上级;
        private StringField m头衔;
        private StringField m姓氏;
        private StringField m邮政编码;
        private StringField m尊称;
    }
}
