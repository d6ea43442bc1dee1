
namespace Evnevia.ValueObjects.SdctAdminConfigurationVO
{
	/// <summary>
	/// 檢查ValueObject欄位值事件委任
	/// </summary>
	public delegate void ValueObjectContentChangedHandler(object sender, ValueObjectContentChangedEventArgs e);
}
