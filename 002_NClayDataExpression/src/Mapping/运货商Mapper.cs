/*
 * Describes the 运货商 table. The base Table gets the table name, and the constructor creates the "*"
 * field and three column fields, each bound to this mapper; DB.运货商 holds the shared instance.
 */
namespace NClayDataExpression.Mapping
{
    using NClay.Data.Mappings;

    /// <summary>
    /// 运货商表的映射器对象
    /// </summary>
    public class 运货商Mapper : Table
    {
        public 运货商Mapper() : base("运货商")
        {
            mALL = new ObjectField("*", this);
            m电话 = new StringField("电话", this);
            m公司名称 = new StringField("公司名称", this);
            // NumberField pairs with the int 运货商ID key on the 运货商 entity.
            m运货商ID = new NumberField("运货商ID", this);
        }
                
        /// <summary>*</summary>
		public ObjectField ALL { get { return this.mALL; } }
        /// <summary>电话</summary>
		public StringField 电话 { get { return this.m电话; } }
        /// <summary>公司名称</summary>
		public StringField 公司名称 { get { return this.m公司名称; } }
        /// <summary>运货商ID</summary>
		public NumberField 运货商ID { get { return this.m运货商ID; } }

        private ObjectField mALL;
        private StringField m电话;
        private StringField m公司名称;
        private NumberField m运货商ID;
    }
}
