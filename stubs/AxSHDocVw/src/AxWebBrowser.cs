// Stand-in for the Windows web browser ActiveX control (its wrapper assembly AxInterop.SHDocVw,
// class AxWebBrowser), which these machines cannot host. It keeps the HTML it is given in an
// mshtml.HTMLDocument, shows that page's text, and prints it through the framework's print dialogs.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SHDocVw;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control
	{
		private static StringFormat formatPage = new StringFormat(StringFormatFlags.LineLimit);
		private static Regex regexTags = new Regex(@"<(script|style)[^>]*>.*?</\1>|<[^>]+>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
		private mshtml.HTMLDocument document = null;
		private tagREADYSTATE readyState = tagREADYSTATE.READYSTATE_UNINITIALIZED;
		private ContainerControl containingControl;
		private AxHost.State ocxState;
		private int iPrintFrom;

		public AxWebBrowser()
		{
			this.BackColor = SystemColors.Window;
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// The current page; null before the first Navigate.
		/// </summary>
		public object Document
		{
			get { return document; }
		}

		public tagREADYSTATE ReadyState
		{
			get { return readyState; }
		}

		public ContainerControl ContainingControl
		{
			get { return containingControl; }
			set { containingControl = value; }
		}

		/// <summary>
		/// Saved state of the ActiveX control; kept only so that designer code can set it.
		/// </summary>
		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		/// <summary>
		/// Opens the page: "about:blank" gives an empty page, a file path or file: URL the file's
		/// content. The page is complete when this returns.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			mshtml.HTMLDocument doc = new mshtml.HTMLDocument();
			if (string.Compare(URL, "about:blank", true) != 0)
			{
				string strPath = URL;
				Uri uri;
				if (Uri.TryCreate(URL, UriKind.Absolute, out uri) && uri.IsFile)
					strPath = uri.LocalPath;
				doc.body.innerHTML = File.ReadAllText(strPath);
			}
			document = doc;
			readyState = tagREADYSTATE.READYSTATE_COMPLETE;
			Invalidate();
		}

		/// <summary>
		/// Print and print preview of the page's text; other commands are not supported.
		/// </summary>
		public void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
			using (PrintDocument printDocument = new PrintDocument())
			{
				printDocument.BeginPrint += new PrintEventHandler(printDocument_BeginPrint);
				printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
				if (cmdID == OLECMDID.OLECMDID_PRINT)
				{
					if (cmdexecopt == OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER)
						printDocument.Print();
					else
						using (PrintDialog dialog = new PrintDialog())
						{
							dialog.Document = printDocument;
							if (dialog.ShowDialog() == DialogResult.OK)
								printDocument.Print();
						}
				}
				else if (cmdID == OLECMDID.OLECMDID_PRINTPREVIEW)
				{
					using (PrintPreviewDialog dialog = new PrintPreviewDialog())
					{
						dialog.Document = printDocument;
						dialog.ShowDialog();
					}
				}
				else
					throw new NotSupportedException(cmdID.ToString());
			}
		}

		/// <summary>
		/// The text of the page: the HTML without its tags, scripts and styles, entities decoded.
		/// </summary>
		private string PageText
		{
			get
			{
				if (document == null)
					return string.Empty;
				string strText = regexTags.Replace(document.body.innerHTML, " ");
				strText = Regex.Replace(strText, @"[ \t]+", " ");
				return WebUtility.HtmlDecode(strText).Trim();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Brush brush = new SolidBrush(this.ForeColor))
				e.Graphics.DrawString(PageText, this.Font, brush, this.ClientRectangle);
		}

		private void printDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			iPrintFrom = 0;
		}

		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Mono lays a printer page's text out in points whatever the page unit, which scales only
			// shapes and clip; in points scaled to hundredths of an inch, the bounds' unit, all agree.
			if (!((PrintDocument)sender).PrintController.IsPreview)
			{
				e.Graphics.PageUnit = GraphicsUnit.Point;
				e.Graphics.ResetTransform();
				e.Graphics.ScaleTransform(0.72f, 0.72f);
			}
			string strText = PageText.Substring(iPrintFrom);
			int iChars, iLines;
			// Whole lines only: the line that the bottom margin would cut begins the next page.
			e.Graphics.MeasureString(strText, this.Font, e.MarginBounds.Size, formatPage, out iChars, out iLines);
			e.Graphics.DrawString(strText, this.Font, Brushes.Black, e.MarginBounds, formatPage);
			iPrintFrom += iChars;
			e.HasMorePages = iChars > 0 && iPrintFrom < PageText.Length;
		}
	}
}
