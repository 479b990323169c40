/*
 * Describes the "产品" table as a Table subclass whose columns are field objects. Each field is
 * created in the constructor with its column name and a reference to this mapper. Every field is
 * built once there, and the read-only properties return those same instances, so callers reuse one
 * field object per column for the mapper's lifetime.
 */
using NClay;
using NClay.Data.Mappings;
using NClay.Data.Expressions;

namespace NClayDataExpression.Mapping
{
    public class 产品Mapper : Table
    {
        /// <summary>
        /// Created with the name "*" rather than a column name, and exposed through the ALL
        /// property.
        /// </summary>
        ObjectField mALL;
        NumberField m产品ID;
        StringField m产品名称;
        NumberField m单价;
        StringField m单位数量;
        /// <summary>
        /// 订购量, 库存量 and 再订购量 are held as StringField, unlike 单价 and the ID columns, which are
        /// NumberField.
        /// </summary>
        StringField m订购量;
        NumberField m供应商ID;
        StringField m库存量;
        NumberField m类别ID;
        StringField m再订购量;
        BooleanField m中止;


        /// <summary>
        /// Passes "产品" to the Table base constructor, which C# runs before this body, so each field
        /// gets an already-constructed owner.
        /// </summary>
        public 产品Mapper()
            : base("产品")
        {
            mALL = new ObjectField("*", this);
            m产品ID = new NumberField("产品ID", this);
            m产品名称 = new StringField("产品名称", this);
            m单价 = new NumberField("单价", this);
            m单位数量 = new StringField("单位数量", this);
            m订购量 = new StringField("订购量", this);
            m供应商ID = new NumberField("供应商ID", this);
            m库存量 = new StringField("库存量", this);
            m类别ID = new NumberField("类别ID", this);
            m再订购量 = new StringField("再订购量", this);
            m中止 = new BooleanField("中止", this);
        }

        public ObjectField ALL
        {
            get
            {
                return mALL;
            }
        }

        public NumberField 产品ID
        {
            get
            {
                return m产品ID;
            }
        }

        public StringField 产品名称
        {
            get
            {
                return m产品名称;
            }
        }

        public NumberField 单价
        {
            get
            {
                return m单价;
            }
        }

        public StringField 单位数量
        {
            get
            {
                return m单位数量;
            }
        }

        public StringField 订购量
        {
            get
            {
                return m订购量;
            }
        }

        public NumberField 供应商ID
        {
            get
            {
                return m供应商ID;
            }
        }

        public StringField 库存量
        {
            get
            {
                return m库存量;
            }
        }

        public NumberField 类别ID
        {
            get
            {
                return m类别ID;
            }
        }

        public StringField 再订购量
        {
            get
            {
                return m再订购量;
            }
        }

        /// <summary>
        /// 中止 is the only BooleanField, and like every other getter it returns the instance set in
        /// the constructor.
        /// </summary>
        public BooleanField 中止
        {
            get
            {
                return m中止;
            }
        }

    }
}
