/*
 * Describes the 类别 table with three typed columns plus the "*" field. It passes the table name to
 * the base Table and each column name, with this mapper as owner, to its field; DB.类别 holds the
 * shared instance.
 */
namespace NClayDataExpression.Mapping
{
    using NClay.Data.Mappings;

    /// <summary>
    /// 类别表的映射器对象
    /// </summary>
    public class 类别Mapper : Table
    {
        public 类别Mapper() : base("类别")
        {
            mALL = new ObjectField("*", this);
            // NumberField matches the int key on the 类别 entity.
            m类别ID = new NumberField("类别ID", this);
            m类别名称 = new StringField("类别名称", this);
            m说明 = new StringField("说明", this);
        }
                
        /// <summary>*</summary>
		public ObjectField ALL { get { return this.mALL; } }
        /// <summary>类别ID</summary>
		public NumberField 类别ID { get { return this.m类别ID; } }
        /// <summary>类别名称</summary>
		public StringField 类别名称 { get { return this.m类别名称; } }
        /// <summary>说明</summary>
		public StringField 说明 { get { return this.m说明; } }

        private ObjectField mALL;
        private NumberField m类别ID;
        private StringField m类别名称;
        private StringField m说明;
    }
}
