// Stands in for the enumerations of Microsoft Excel's COM type library (Interop.Excel) that the
// suite names; the values are Excel's own.
namespace Interop.Excel
{
	public enum XlVAlign
	{
		xlVAlignBottom = -4107,
		xlVAlignCenter = -4108,
		xlVAlignDistributed = -4117,
		xlVAlignJustify = -4130,
		xlVAlignTop = -4160
	}

	public enum XlSaveAsAccessMode
	{
		xlNoChange = 1,
		xlShared = 2,
		xlExclusive = 3
	}
}
