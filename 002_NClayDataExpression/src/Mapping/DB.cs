/*
 * Exposes one shared instance of each of the six table mappers through static read-only
 * properties, so query expressions such as DB.产品.中止 == true in Program are built from the same
 * field objects on every call.
 */
namespace NClayDataExpression.Mapping
{
    using NClay.Data.Mappings;

	public class DB
	{
        /// <summary>
        /// Each getter returns the instance made by the static initializers below, which run once
        /// before first use, so it never returns null.
        /// </summary>
        public static 供应商Mapper 供应商
        {
            get { return m供应商; }
        }
        public static 客户Mapper 客户
        {
            get { return m客户; }
        }
        public static 类别Mapper 类别
        {
            get { return m类别; }
        }
        public static 雇员Mapper 雇员
        {
            get { return m雇员; }
        }
        public static 运货商Mapper 运货商
        {
            get { return m运货商; }
        }
        public static 产品Mapper 产品
        {
            get { return m产品; }
        }

        // 为了提高运行速度，将映射对象静态化处理
        static private 供应商Mapper m供应商 = new 供应商Mapper();
        static private 客户Mapper m客户 = new 客户Mapper();
        static private 类别Mapper m类别 = new 类别Mapper();
        static private 雇员Mapper m雇员 = new 雇员Mapper();
        static private 运货商Mapper m运货商 = new 运货商Mapper();
        static private 产品Mapper m产品 = new 产品Mapper();
	}
}
