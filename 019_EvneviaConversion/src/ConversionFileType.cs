namespace Evnevia.Conversion
{
	/// <summary>
	/// The type of conversion file
	/// </summary>
	public enum ConversionFileType
	{
		/// <summary>
		/// UNKNOWN is zero, so a default value of this enum reads as unknown.
		/// </summary>
		UNKNOWN = 0, 
		XML,
		CSV,
		PDF
	}
}
