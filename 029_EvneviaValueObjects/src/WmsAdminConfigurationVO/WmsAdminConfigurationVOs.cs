using Common.NumericHelper;

namespace Evnevia.ValueObjects.WmsAdminConfigurationVO
{
	/// <summary>
	/// 檢查ValueObject欄位值事件委任
	/// </summary>
	public delegate void ValueObjectContentChangedHandler(object sender, ValueObjectContentChangedEventArgs e);
}
