namespace Evnevia.Conversion
{
	/// <summary>
	/// Summary description for IConversion.
	/// </summary>
	public interface IConversionFile
	{
		/// <summary>
		/// Called when serializing object to resemble XML schema
		/// </summary>
		string ToXmlSchemaString();
	}
}
