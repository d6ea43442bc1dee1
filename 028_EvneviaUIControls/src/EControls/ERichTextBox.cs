using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;

namespace Evnevia.UI.Controls.EControls
{
    /// <summary>
    /// This is the overload of System.Windows.Forms.RichTextBox
    /// The RichTextBox wouldn't support paging. It only dump the text from the given page to the bottom of the paper.
    /// By hack the printing with API function, this class support print with paging.
    /// </summary>
    public class ERichTextBox : System.Windows.Forms.RichTextBox
    {
        private int checkPrint;
        private int printEnd;
        private int printPage;
        private bool measureOnly;
        private PrintDialog printDialog;
        private PrintPreviewDialog printPreviewDialog;
        private PrintDocument printDocument;
        /// <summary>
        /// Converts hundredths of an inch, the unit of PrintPageEventArgs bounds, into twips, the
        /// unit EM_FORMATRANGE expects: one inch is 100 × 14.4 = 1440 twips.
        /// </summary>
        private const double anInch = 14.4;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ERichTextBox()
            : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ERichTextBox));
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            // 
            // printDocument
            // 
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // printDialog
            // 
            this.printDialog.AllowSelection = true;
            this.printDialog.AllowSomePages = true;
            this.printDialog.Document = this.printDocument;
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Location = new System.Drawing.Point(244, 17);
            this.printPreviewDialog.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.TransparencyKey = System.Drawing.Color.Empty;
            this.printPreviewDialog.Visible = false;
            this.printPreviewDialog.UseAntiAlias = true;

        }

        /// <summary>
        /// Print the current document by the current printer setting.
        /// </summary>
        public void Print()
        {
            if (printDialog.ShowDialog() == DialogResult.OK)
                printDocument.Print();
        }
        public void PrintPreview()
        {
            // Mono's preview leaves its own controller on the document; Print needs the printer's back.
            PrintController printController = printDocument.PrintController;
            printPreviewDialog.Document = printDocument;
            printPreviewDialog.WindowState = FormWindowState.Maximized;
            printPreviewDialog.ShowDialog();
            printDocument.PrintController = printController;
        }

        /// <summary>
        /// These structs are copied to native memory as they are, so the field order must stay
        /// identical to the Win32 CHARRANGE, FORMATRANGE and RECT layouts.
        /// </summary>
        private struct CHARRANGE
        {
            public int cpMin;
            public int cpMax;
        }
        private struct FORMATRANGE
        {
            public IntPtr hdc;
            public IntPtr hdcTarget;
            public RECT rc;
            public RECT rcPage;
            public CHARRANGE chrg;
        }
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        [DllImport("USER32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        private const int WM_USER = 0x400;
        private const int EM_FORMATRANGE = WM_USER + 57;

        /// <summary>
        /// This function will print the text in this RichTextBox to a page according to the passed e
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            // EM_FORMATRANGE needs the Windows rich edit control; elsewhere the plain text is laid
            // out on the page instead.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return PrintText(charFrom, charTo, e);

            //Calculate the area to render and print
            RECT rectToPrint;
            // Renders the characters from charFrom to charTo that fit within one page's margins.
            // Returns the index of the first character that did not fit, which becomes charFrom
            // for the next page.
            rectToPrint.Top = (int)(e.MarginBounds.Top * anInch);
            rectToPrint.Bottom = (int)(e.MarginBounds.Bottom * anInch);
            rectToPrint.Left = (int)(e.MarginBounds.Left * anInch);
            rectToPrint.Right = (int)(e.MarginBounds.Right * anInch);

            //Calculate the size of the page
            RECT rectPage;
            rectPage.Top = (int)(e.PageBounds.Top * anInch);
            rectPage.Bottom = (int)(e.PageBounds.Bottom * anInch);
            rectPage.Left = (int)(e.PageBounds.Left * anInch);
            rectPage.Right = (int)(e.PageBounds.Right * anInch);

            // The HDC must be released before returning, because e.Graphics cannot draw while it
            // is held.
            IntPtr hdc = e.Graphics.GetHdc();

            FORMATRANGE fmtRng;
            fmtRng.chrg.cpMax = charTo;				//Indicate character from to character to 
            fmtRng.chrg.cpMin = charFrom;
            fmtRng.hdc = hdc;                    //Use the same DC for measuring and rendering
            fmtRng.hdcTarget = hdc;              //Point at printer hDC
            fmtRng.rc = rectToPrint;             //Indicate the area on page to print
            fmtRng.rcPage = rectPage;            //Indicate size of page

            IntPtr res = IntPtr.Zero;
            IntPtr wparam = IntPtr.Zero;
            // A nonzero wParam makes the control render the range; zero would only measure it.
            wparam = new IntPtr(measureOnly ? 0 : 1);

            IntPtr lparam = IntPtr.Zero;
            lparam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRng));
            Marshal.StructureToPtr(fmtRng, lparam, false);


            res = SendMessage(base.Handle, EM_FORMATRANGE, wparam, lparam);

            // The native copy is freed only after SendMessage returns, since the control reads it
            // during the call.
            Marshal.FreeCoTaskMem(lparam);
            e.Graphics.ReleaseHdc(hdc);
            return res.ToInt32();
        }


        /// <summary>
        /// Draws as much of the text from charFrom to charTo as fits within the margins, in the
        /// box's font, and returns the index of the first character that did not fit.
        /// </summary>
        private int PrintText(int charFrom, int charTo, PrintPageEventArgs e)
        {
            string strText = this.Text;
            charTo = Math.Min(charTo, strText.Length);
            if (charFrom >= charTo)
                return charTo;
            strText = strText.Substring(charFrom, charTo - charFrom);

            // Mono lays a printer page's text out in points whatever the page unit, which scales only
            // shapes and clip; in points scaled to hundredths of an inch, the bounds' unit, all agree.
            if (!printDocument.PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.ResetTransform();
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            int iChars, iLines;
            // Whole lines only: the line that the bottom margin would cut begins the next page.
            StringFormat format = new StringFormat(StringFormatFlags.LineLimit);
            e.Graphics.MeasureString(strText, this.Font, e.MarginBounds.Size, format, out iChars, out iLines);
            if (iChars <= 0)
                return charTo;
            // A page skipped before the first requested page is only measured.
            if (!measureOnly)
                e.Graphics.DrawString(strText.Substring(0, iChars), this.Font, Brushes.Black, e.MarginBounds, format);
            return charFrom + iChars;
        }

        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Each print or preview run restarts at the first character of the chosen range. Without
            // this, a print after a preview would start where the preview stopped.
            checkPrint = 0;
            printEnd = TextLength;
            printPage = 1;
            if (printDocument.PrinterSettings.PrintRange == PrintRange.Selection)
            {
                checkPrint = SelectionStart;
                printEnd = SelectionStart + SelectionLength;
            }
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // checkPrint carries the first unprinted character from page to page. Pages continue
            // until it reaches printEnd or the last requested page.
            if (printDocument.PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                measureOnly = true;
                while (printPage < printDocument.PrinterSettings.FromPage && checkPrint < printEnd)
                {
                    checkPrint = Print(checkPrint, printEnd, e);
                    printPage++;
                }
                measureOnly = false;
            }
            checkPrint = Print(checkPrint, printEnd, e);
            printPage++;
            if (checkPrint < printEnd && (printDocument.PrinterSettings.PrintRange != PrintRange.SomePages
                || printPage <= printDocument.PrinterSettings.ToPage))
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }
    }
}
