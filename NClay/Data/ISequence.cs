using System.Data;

namespace NClay.Data
{
    /// <summary>
    /// 主键生成器, used by DaoContext.Add
    /// </summary>
    public interface ISequence
    {
        /// <summary>
        /// true: the key is made before the insert and written with it; false: the database makes
        /// it, so the insert leaves it out and GetValue reads it back afterwards.
        /// </summary>
        bool BeforeInsert { get; }

        /// <summary>
        /// 获取主键值, on the connection of the insert
        /// </summary>
        object GetValue(IDbConnection connection);
    }
}
