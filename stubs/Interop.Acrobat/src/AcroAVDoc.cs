// Stands in for Adobe Acrobat's view document (COM class AcroExch.AVDoc of Interop.Acrobat): a
// document shown in Acrobat's window. Opening a page that is not a PDF converts it to PDF, as
// Acrobat does, with iTextSharp's HTML parser.
using System.IO;
using System.Runtime.InteropServices;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;

namespace Interop.Acrobat
{
    public interface AcroAVDoc
    {
        bool Open(string szFullPath, string szTempTitle);
        bool Close(int bNoSave);
        object GetPDDoc();
    }

    [Guid("5C0F7A3E-9B0D-4F7E-8E51-3A6C2D1B7E02")]
    public class AcroAVDocClass : AcroAVDoc
    {
        private AcroPDDocClass mPDDoc;

        internal void Show(AcroPDDocClass pdDoc)
        {
            mPDDoc = pdDoc;
            lock (AcroAppClass.OpenDocs)
            {
                AcroAppClass.OpenDocs.Remove(this);
                AcroAppClass.OpenDocs.Add(this);
            }
        }

        public bool Open(string szFullPath, string szTempTitle)
        {
            AcroPDDocClass pdDoc = new AcroPDDocClass();
            if (string.Compare(Path.GetExtension(szFullPath), ".pdf", true) == 0)
            {
                if (!pdDoc.Open(szFullPath))
                    return false;
            }
            else
            {
                MemoryStream pdf = new MemoryStream();
                Document document = new Document();
                PdfWriter.GetInstance(document, pdf);
                document.AddTitle(szTempTitle);
                document.Open();
                using (StreamReader html = new StreamReader(szFullPath))
                {
                    HtmlWorker worker = new HtmlWorker(document);
                    worker.Parse(html);
                }
                document.Close();
                if (!pdDoc.Open(pdf.ToArray()))
                    return false;
            }
            Show(pdDoc);
            return true;
        }

        /// <summary>
        /// Closes the view without saving (changes are written only by AcroPDDoc.Save).
        /// </summary>
        public bool Close(int bNoSave)
        {
            lock (AcroAppClass.OpenDocs)
            {
                AcroAppClass.OpenDocs.Remove(this);
            }
            return true;
        }

        public object GetPDDoc()
        {
            return mPDDoc;
        }
    }
}
