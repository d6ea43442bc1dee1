// Stands in for Microsoft Excel's application object (COM class Excel.Application of the Excel type
// library Interop.Excel). Excel is not installed on these hosts: the workbooks live in this process
// as NPOI workbooks and SaveAs writes them as real Excel 97-2003 (.xls) files.
using System.Runtime.InteropServices;

namespace Interop.Excel
{
	[Guid("58E0653E-C543-49FD-89E1-C9FCAB4613CA")]
	public class ApplicationClass
	{
		private readonly Workbooks workbooks;

		public ApplicationClass()
		{
			workbooks = new Workbooks(this);
		}

		/// <summary>The application itself, as Excel's Application property gives it.</summary>
		public ApplicationClass Application
		{
			get { return this; }
		}

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}

		/// <summary>The workbook last added or activated; null when none is open.</summary>
		public Workbook ActiveWorkbook { get; internal set; }

		/// <summary>The range last selected (a Range), or null.</summary>
		public object Selection { get; internal set; }

		public bool Interactive { get; set; } = true;

		public bool Visible { get; set; }

		public bool ScreenUpdating { get; set; } = true;

		/// <summary>With alerts off, SaveAs replaces an existing file without asking.</summary>
		public bool DisplayAlerts { get; set; } = true;

		/// <summary>Closes every open workbook without saving.</summary>
		public void Quit()
		{
			foreach (Workbook book in workbooks)
				book.Close(false, System.Type.Missing, System.Type.Missing);
		}
	}
}
