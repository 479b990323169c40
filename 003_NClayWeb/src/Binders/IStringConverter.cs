namespace NClay.Web.Binders{
  using System.Web;

  /// <summary>
  /// Convert接口
  /// Value -> Target
  /// 类型不变性
  /// </summary>
  public interface IStringConverter {
    /// <summary>
    /// 将Value转换成Target类型的值
    /// </summary>
    /// <param name="value">value</param>
    /// <param name="succeeded">transformed if succeeded is true ,otherwise false</param>
    /// <returns>target</returns>
    object ConvertTo(string value, out bool succeeded);
  }
}
