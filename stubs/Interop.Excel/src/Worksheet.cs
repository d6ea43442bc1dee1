// Stands in for Excel's Worksheet, Range and Font objects (Interop.Excel). A worksheet is an NPOI
// sheet; a range is a block of its cells, 1-based as Excel counts them. Values are typed as Excel
// types what is entered: a leading apostrophe keeps text as text, numbers and TRUE/FALSE become
// numbers and booleans.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Interop.Excel
{
	public class Worksheet
	{
		internal const int MaxRows = 65536;
		internal const int MaxColumns = 256;
		internal readonly Workbook Workbook;
		internal readonly ISheet Sheet;
		/// <summary>The format of cells not yet written, set by formatting the whole sheet.</summary>
		internal CellFormat DefaultFormat = new CellFormat(false, false, VerticalAlignment.Bottom);

		internal Worksheet(Workbook workbook, ISheet sheet)
		{
			Workbook = workbook;
			Sheet = sheet;
		}

		/// <summary>All the cells of the sheet.</summary>
		public Range Cells
		{
			get { return new Range(this, 1, 1, MaxRows, MaxColumns); }
		}

		/// <summary>The block from Cell1 to Cell2 ("A1", "M1"), or the one Cell1 names ("A1:M1").</summary>
		public Range get_Range(object Cell1, object Cell2)
		{
			CellRangeAddress area = Cell2 == null || Cell2 == Type.Missing
				? CellRangeAddress.ValueOf(Convert.ToString(Cell1))
				: CellRangeAddress.ValueOf(Convert.ToString(Cell1) + ":" + Convert.ToString(Cell2));
			return new Range(this, area.FirstRow + 1, area.FirstColumn + 1, area.LastRow + 1, area.LastColumn + 1);
		}

		internal ICell Cell(int row, int column)
		{
			IRow line = Sheet.GetRow(row - 1) ?? Sheet.CreateRow(row - 1);
			ICell cell = line.GetCell(column - 1);
			if (cell == null)
			{
				cell = line.CreateCell(column - 1);
				cell.CellStyle = Workbook.Style(DefaultFormat);
			}
			return cell;
		}

		internal CellFormat FormatOf(ICell cell)
		{
			ICellStyle style = cell.CellStyle;
			return new CellFormat(style.GetFont(Workbook.Book).IsBold, style.WrapText, style.VerticalAlignment);
		}
	}

	public class Range
	{
		private readonly Worksheet sheet;
		private readonly int firstRow, firstColumn, lastRow, lastColumn;

		internal Range(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
		{
			// Excel refuses a cell outside the sheet with this error.
			if (firstRow < 1 || firstColumn < 1 || lastRow > Worksheet.MaxRows || lastColumn > Worksheet.MaxColumns)
				throw new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC));
			this.sheet = sheet;
			this.firstRow = firstRow;
			this.firstColumn = firstColumn;
			this.lastRow = lastRow;
			this.lastColumn = lastColumn;
		}

		/// <summary>The cell at a 1-based row and column counted from this range's first cell; setting it enters a value.</summary>
		public object this[object RowIndex, object ColumnIndex]
		{
			get { return CellAt(RowIndex, ColumnIndex); }
			set { CellAt(RowIndex, ColumnIndex).Value2 = value; }
		}

		/// <summary>The value of the first cell; setting it enters the value into every cell.</summary>
		public object Value2
		{
			get
			{
				ICell cell = sheet.Sheet.GetRow(firstRow - 1)?.GetCell(firstColumn - 1);
				if (cell == null)
					return null;
				switch (cell.CellType)
				{
					case CellType.Numeric: return cell.NumericCellValue;
					case CellType.Boolean: return cell.BooleanCellValue;
					case CellType.String: return cell.StringCellValue;
					default: return null;
				}
			}
			set
			{
				for (int r = firstRow; r <= lastRow; r++)
					for (int c = firstColumn; c <= lastColumn; c++)
						Enter(sheet.Cell(r, c), value);
			}
		}

		public Font Font
		{
			get { return new Font(this); }
		}

		public object MergeCells
		{
			get { return sheet.Sheet.IsMergedRegion(Area); }
			set
			{
				if (Convert.ToBoolean(value))
					sheet.Sheet.AddMergedRegion(Area);
				else
					for (int i = sheet.Sheet.NumMergedRegions - 1; i >= 0; i--)
						if (sheet.Sheet.GetMergedRegion(i).Intersects(Area))
							sheet.Sheet.RemoveMergedRegion(i);
			}
		}

		/// <summary>Width of the columns in characters.</summary>
		public object ColumnWidth
		{
			get { return sheet.Sheet.GetColumnWidth(firstColumn - 1) / 256; }
			set
			{
				double width = Convert.ToDouble(value);
				for (int c = firstColumn; c <= lastColumn; c++)
					sheet.Sheet.SetColumnWidth(c - 1, width * 256);
				if (IsWholeSheet)
					sheet.Sheet.DefaultColumnWidth = width;
			}
		}

		public object WrapText
		{
			get { return FirstFormat.Wrap; }
			set
			{
				bool wrap = Convert.ToBoolean(value);
				ApplyFormat(f => new CellFormat(f.Bold, wrap, f.VAlign));
			}
		}

		/// <summary>An XlVAlign value.</summary>
		public object VerticalAlignment
		{
			get { return ToXl(FirstFormat.VAlign); }
			set
			{
				NPOI.SS.UserModel.VerticalAlignment align = ToNpoi((XlVAlign)Convert.ToInt32(value));
				ApplyFormat(f => new CellFormat(f.Bold, f.Wrap, align));
			}
		}

		/// <summary>Makes this range the application's Selection.</summary>
		public object Select()
		{
			sheet.Workbook.Application.Selection = this;
			return true;
		}

		internal bool Bold
		{
			get { return FirstFormat.Bold; }
			set { ApplyFormat(f => new CellFormat(value, f.Wrap, f.VAlign)); }
		}

		private bool IsWholeSheet
		{
			get { return firstRow == 1 && firstColumn == 1 && lastRow == Worksheet.MaxRows && lastColumn == Worksheet.MaxColumns; }
		}

		private CellRangeAddress Area
		{
			get { return new CellRangeAddress(firstRow - 1, lastRow - 1, firstColumn - 1, lastColumn - 1); }
		}

		private CellFormat FirstFormat
		{
			get
			{
				ICell cell = sheet.Sheet.GetRow(firstRow - 1)?.GetCell(firstColumn - 1);
				return cell == null ? sheet.DefaultFormat : sheet.FormatOf(cell);
			}
		}

		private Range CellAt(object rowIndex, object columnIndex)
		{
			int r = firstRow + Convert.ToInt32(rowIndex) - 1;
			int c = firstColumn + Convert.ToInt32(columnIndex) - 1;
			return new Range(sheet, r, c, r, c);
		}

		/// <summary>
		/// Formats every cell of the range. The whole sheet changes the format of the cells written so
		/// far, of the cells to come and of each column, rather than of all its 16 million cells.
		/// </summary>
		private void ApplyFormat(Func<CellFormat, CellFormat> change)
		{
			if (IsWholeSheet)
			{
				sheet.DefaultFormat = change(sheet.DefaultFormat);
				for (int c = 0; c < Worksheet.MaxColumns; c++)
					sheet.Sheet.SetDefaultColumnStyle(c, sheet.Workbook.Style(sheet.DefaultFormat));
				System.Collections.IEnumerator rows = sheet.Sheet.GetRowEnumerator();
				while (rows.MoveNext())
					foreach (ICell cell in ((IRow)rows.Current).Cells)
						cell.CellStyle = sheet.Workbook.Style(change(sheet.FormatOf(cell)));
				return;
			}
			for (int r = firstRow; r <= lastRow; r++)
				for (int c = firstColumn; c <= lastColumn; c++)
				{
					ICell cell = sheet.Cell(r, c);
					cell.CellStyle = sheet.Workbook.Style(change(sheet.FormatOf(cell)));
				}
		}

		private static void Enter(ICell cell, object value)
		{
			if (value == null)
				cell.SetBlank();
			else if (value is bool)
				cell.SetCellValue((bool)value);
			else if (value is string)
			{
				string text = (string)value;
				double number;
				bool flag;
				if (text.StartsWith("'"))
					cell.SetCellValue(text.Substring(1));
				else if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
					cell.SetCellValue(number);
				else if (bool.TryParse(text, out flag))
					cell.SetCellValue(flag);
				else
					cell.SetCellValue(text);
			}
			else if (value is IConvertible && value.GetType().IsPrimitive || value is decimal)
				cell.SetCellValue(Convert.ToDouble(value));
			else
				cell.SetCellValue(value.ToString());
		}

		private static NPOI.SS.UserModel.VerticalAlignment ToNpoi(XlVAlign align)
		{
			switch (align)
			{
				case XlVAlign.xlVAlignTop: return NPOI.SS.UserModel.VerticalAlignment.Top;
				case XlVAlign.xlVAlignCenter: return NPOI.SS.UserModel.VerticalAlignment.Center;
				case XlVAlign.xlVAlignJustify: return NPOI.SS.UserModel.VerticalAlignment.Justify;
				case XlVAlign.xlVAlignDistributed: return NPOI.SS.UserModel.VerticalAlignment.Distributed;
				default: return NPOI.SS.UserModel.VerticalAlignment.Bottom;
			}
		}

		private static XlVAlign ToXl(NPOI.SS.UserModel.VerticalAlignment align)
		{
			switch (align)
			{
				case NPOI.SS.UserModel.VerticalAlignment.Top: return XlVAlign.xlVAlignTop;
				case NPOI.SS.UserModel.VerticalAlignment.Center: return XlVAlign.xlVAlignCenter;
				case NPOI.SS.UserModel.VerticalAlignment.Justify: return XlVAlign.xlVAlignJustify;
				case NPOI.SS.UserModel.VerticalAlignment.Distributed: return XlVAlign.xlVAlignDistributed;
				default: return XlVAlign.xlVAlignBottom;
			}
		}
	}

	public class Font
	{
		private readonly Range range;

		internal Font(Range range)
		{
			this.range = range;
		}

		public object Bold
		{
			get { return range.Bold; }
			set { range.Bold = Convert.ToBoolean(value); }
		}
	}

	/// <summary>What a cell's style holds of the formats Excel is asked for.</summary>
	internal struct CellFormat : IEquatable<CellFormat>
	{
		public readonly bool Bold;
		public readonly bool Wrap;
		public readonly VerticalAlignment VAlign;

		public CellFormat(bool bold, bool wrap, VerticalAlignment vAlign)
		{
			Bold = bold;
			Wrap = wrap;
			VAlign = vAlign;
		}

		public bool Equals(CellFormat other)
		{
			return Bold == other.Bold && Wrap == other.Wrap && VAlign == other.VAlign;
		}

		public override bool Equals(object obj)
		{
			return obj is CellFormat && Equals((CellFormat)obj);
		}

		public override int GetHashCode()
		{
			return (Bold ? 1 : 0) | (Wrap ? 2 : 0) | ((int)VAlign << 2);
		}
	}
}
