/*
 * Builds an HTML table as one growing string. A StartTable overload resets the buffer with the
 * opening tag, AddEmptyRow, AppendCell, EndAddEmptyRow or AppendRow append markup to it, and
 * GetTable returns the buffer followed by the closing tag. The overloads that take a border width,
 * when given a style, put an XSL variable block in front of the table. That block calls the
 * CheckCurrentRow template with position(), the border width and a row count, and it is named
 * after the variable held by the shared XslHtmlBorderGenerator instance. StartTable must come
 * first, because it replaces anything already in the buffer.
 */
using System.Text;

namespace Evnevia.UI.Controls.ReportWriters
{
	/// <summary>
	/// This class helps generate the html table string for the report generation.
	/// </summary>
	public class TableHelper
	{
		/// <summary>
		/// The only buffer; each StartTable overwrites it, and Content reads or replaces it
		/// directly.
		/// </summary>
		private string strTable = string.Empty;

		public void StartTable(string strStyle)
		{
			// if there is no column
			if (strStyle == string.Empty)
				strTable = "<table cellpadding='0' cellspacing='0'>";
			else
				strTable = "<table cellpadding='0' cellspacing='0' " + strStyle + ">";
		}

		public void StartTable(string strStyle, int borderWidth)
		{

			// With an empty style the border width is ignored and no XSL block is written.
			if (strStyle == string.Empty)
				strTable = "<table cellpadding='0' cellspacing='0'>";
			else
			{
				// The XSL variable block, ending in CRLF, is placed before the table tag inside
				// the same buffer.
				this.strTable = string.Format("{0}\r\n",
					AddCheckTableBorderXsl(borderWidth));
				strTable = strTable + "<table cellpadding='0' cellspacing='0' " + strStyle + ">";
			}
		}

		public void StartTable(string strStyle, int borderWidth, int rowCount)
		{
			if (strStyle == string.Empty)
				strTable = "<table cellpadding='0' cellspacing='0'>";
			else
			{
				this.strTable = string.Format("{0}\r\n",
					AddCheckTableBorderXsl(borderWidth, rowCount));
				strTable = strTable + "<table cellpadding='0' cellspacing='0' " + strStyle + ">";
			}
		}

		/// <summary>
		/// Sets HtmlTableBorderWidth on the shared generator instance, so other users of that
		/// instance see this change. The row count comes from the generator's
		/// PreviousTableRowCount, while the overload taking rowCount uses the caller's value
		/// instead.
		/// </summary>
		private string AddCheckTableBorderXsl(int tableBorderWidth)
		{
			XslHtmlBorderGenerator htmlBorderGen =
				XslHtmlBorderGenerator.GetInstance();
			htmlBorderGen.HtmlTableBorderWidth = tableBorderWidth;
			StringBuilder strBuilder = new StringBuilder(255);

			// The variable name is whatever the shared instance holds at this moment, as set by
			// its setter or by GenerateNewXslHtmlTableBorderVariable.
			strBuilder.AppendFormat("<xsl:variable name=\"{0}\">\r\n",
				htmlBorderGen.XslBorderWidthVariable);

			strBuilder.AppendFormat("{0}\r\n",
				"<xsl:call-template name=\"CheckCurrentRow\">");

			strBuilder.AppendFormat("{0}\r\n",
				"<xsl:with-param name=\"currentRow\" select=\"position()\"/>");
			strBuilder.AppendFormat("<xsl:with-param name=\"borderWidth\" select=\"{0}\"/>\r\n",
				htmlBorderGen.HtmlTableBorderWidth.ToString());
			strBuilder.AppendFormat("<xsl:with-param name=\"tableRowCount\" select=\"{0}\"/>\r\n",
				htmlBorderGen.PreviousTableRowCount.ToString());

			strBuilder.AppendFormat("{0}\r\n",
				"</xsl:call-template>");

			strBuilder.AppendFormat("{0}\r\n",
				"</xsl:variable>");

			return strBuilder.ToString();
		}

		private string AddCheckTableBorderXsl(int tableBorderWidth, int rowCount)
		{
			XslHtmlBorderGenerator htmlBorderGen =
				XslHtmlBorderGenerator.GetInstance();
			htmlBorderGen.HtmlTableBorderWidth = tableBorderWidth;
			StringBuilder strBuilder = new StringBuilder(255);

			strBuilder.AppendFormat("<xsl:variable name=\"{0}\">\r\n",
				htmlBorderGen.XslBorderWidthVariable);

			strBuilder.AppendFormat("{0}\r\n",
				"<xsl:call-template name=\"CheckCurrentRow\">");

			strBuilder.AppendFormat("{0}\r\n",
				"<xsl:with-param name=\"currentRow\" select=\"position()\"/>");
			strBuilder.AppendFormat("<xsl:with-param name=\"borderWidth\" select=\"{0}\"/>\r\n",
				htmlBorderGen.HtmlTableBorderWidth.ToString());
			strBuilder.AppendFormat("<xsl:with-param name=\"tableRowCount\" select=\"{0}\"/>\r\n",
				rowCount.ToString());

			strBuilder.AppendFormat("{0}\r\n",
				"</xsl:call-template>");

			strBuilder.AppendFormat("{0}\r\n",
				"</xsl:variable>");

			return strBuilder.ToString();
		}

		/// <summary>
		/// Does not clear the buffer, so calling it twice returns the same text.
		/// </summary>
		public string GetTable()
		{
			return strTable + "</table>";
		}

		/// <summary>
		/// Wraps exactly one cell in its own row.
		/// </summary>
		public void AppendRow(string strContent, string strStyle, string strValign, string strHalign)
		{
			AddEmptyRow();
			AppendCell(strContent, strStyle, strValign, strHalign);
			EndAddEmptyRow();
		}

		public void AddEmptyRow()
		{
			strTable += "<tr>";
		}

		public void EndAddEmptyRow()
		{
			strTable += "</tr>";
		}

		/// <summary>
		/// Content is inserted verbatim. Trace: content "x", style "class='c'", valign "top" and an
		/// empty halign give "&lt;td class='c' valign='top' &gt;x&lt;/td&gt;".
		/// </summary>
		public void AppendCell(string strContent, string strStyle, string strValign, string strHalign)
		{
			string strCell = "<td ";
			// no column
			if (strStyle == string.Empty)
			{
				strCell += "";
			}
			else
			{
				strCell = strCell + strStyle + " ";
			}

			if (strValign != string.Empty)
				strCell = strCell + "valign='" + strValign + "' ";

			if (strHalign != string.Empty)
				strCell = strCell + "align='" + strHalign + "' ";

			strTable += (strCell + ">" + strContent + "</td>");
		}

		public string Content
		{
			get
			{
				return strTable;
			}

			set
			{
				strTable = value;
			}
		}
	}
}
