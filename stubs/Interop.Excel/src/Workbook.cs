// Stands in for Excel's Workbooks, Workbook and Sheets objects (Interop.Excel): an open workbook is an
// NPOI HSSFWorkbook, written as an Excel 97-2003 .xls file by SaveAs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Interop.Excel
{
	public class Workbooks : IEnumerable
	{
		private readonly ApplicationClass application;
		internal readonly List<Workbook> Open = new List<Workbook>();

		internal Workbooks(ApplicationClass application)
		{
			this.application = application;
		}

		public int Count
		{
			get { return Open.Count; }
		}

		/// <summary>The workbook at a 1-based position.</summary>
		public Workbook this[object index]
		{
			get { return Open[Convert.ToInt32(index) - 1]; }
		}

		/// <summary>A new workbook with one worksheet, which becomes the active one. Templates are not read.</summary>
		public Workbook Add(object template)
		{
			Workbook book = new Workbook(application);
			Open.Add(book);
			application.ActiveWorkbook = book;
			return book;
		}

		/// <summary>Walks a copy, so a workbook may be closed while walking.</summary>
		public IEnumerator GetEnumerator()
		{
			return Open.ToArray().GetEnumerator();
		}
	}

	public interface _Workbook
	{
		void Activate();
	}

	public class Workbook : _Workbook
	{
		private readonly ApplicationClass application;
		internal readonly HSSFWorkbook Book = new HSSFWorkbook();
		private readonly Dictionary<CellFormat, ICellStyle> styles = new Dictionary<CellFormat, ICellStyle>();
		private readonly Sheets worksheets;
		private string fullName = string.Empty;

		internal Workbook(ApplicationClass application)
		{
			this.application = application;
			worksheets = new Sheets(this);
			worksheets.Add(Type.Missing, Type.Missing, 1, Type.Missing);
		}

		internal ApplicationClass Application
		{
			get { return application; }
		}

		public Sheets Worksheets
		{
			get { return worksheets; }
		}

		public void Activate()
		{
			application.ActiveWorkbook = this;
		}

		/// <summary>
		/// Writes the workbook as an Excel 97-2003 workbook; a name without an extension gets ".xls".
		/// Only the file name and the access mode are taken; the other arguments may be Missing.
		/// </summary>
		public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
			object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
			object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout)
		{
			string file = Path.GetFullPath(Convert.ToString(Filename));
			if (Path.GetExtension(file).Length == 0)
				file += ".xls";
			using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
				Book.Write(stream);
			fullName = file;
		}

		/// <summary>Closes the workbook, saving it first (to Filename or where it was saved) when SaveChanges is true.</summary>
		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			if (SaveChanges is bool && (bool)SaveChanges)
			{
				object target = Filename == null || Filename == Type.Missing ? fullName : Filename;
				SaveAs(target, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
					XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			}
			application.Workbooks.Open.Remove(this);
			if (application.ActiveWorkbook == this)
				application.ActiveWorkbook = application.Workbooks.Count > 0 ? application.Workbooks[application.Workbooks.Count] : null;
			Book.Close();
		}

		/// <summary>One shared cell style per format, as Excel keeps them (a .xls holds at most 4000).</summary>
		internal ICellStyle Style(CellFormat format)
		{
			ICellStyle style;
			if (!styles.TryGetValue(format, out style))
			{
				style = Book.CreateCellStyle();
				style.WrapText = format.Wrap;
				style.VerticalAlignment = format.VAlign;
				if (format.Bold)
				{
					IFont font = Book.CreateFont();
					font.IsBold = true;
					style.SetFont(font);
				}
				styles.Add(format, style);
			}
			return style;
		}
	}

	public class Sheets
	{
		private readonly Workbook workbook;
		private readonly List<Worksheet> sheets = new List<Worksheet>();

		internal Sheets(Workbook workbook)
		{
			this.workbook = workbook;
		}

		public int Count
		{
			get { return sheets.Count; }
		}

		/// <summary>The worksheet at a 1-based position.</summary>
		public object this[object index]
		{
			get { return sheets[Convert.ToInt32(index) - 1]; }
		}

		/// <summary>Adds Count (default 1) worksheets named SheetN at the end; returns the last one added.</summary>
		public object Add(object Before, object After, object Count, object Type)
		{
			int count = Count == null || Count == System.Type.Missing ? 1 : Convert.ToInt32(Count);
			Worksheet added = null;
			for (int i = 0; i < count; i++)
			{
				added = new Worksheet(workbook, workbook.Book.CreateSheet("Sheet" + (sheets.Count + 1)));
				sheets.Add(added);
			}
			return added;
		}
	}
}
