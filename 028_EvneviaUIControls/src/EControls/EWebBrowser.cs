/*
 * Wraps the ActiveX WebBrowser control with helpers that load a page, load raw HTML or
 * XSLT-transformed XML, and run the browser's own print, preview and save commands.
 * LoadFromXsltToHtml transforms in memory and passes the result to LoadFromContent.
 * LoadFromContent first loads a blank page through LoadFromFile, which waits for the browser
 * before returning, and only then writes the HTML into that page's body.
 */
using System;
using System.Text;
using AxSHDocVw;
using SHDocVw;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;

namespace Evnevia.UI.Controls.EControls
{
    public class EWebBrowser : AxSHDocVw.AxWebBrowser
    {
        /// <summary>
        /// constructor
        /// </summary>
        public EWebBrowser() : base() { }

        /// <summary>
        /// print
        /// </summary>
        public void Print()
        {
            mshtml.HTMLDocument doc = (mshtml.HTMLDocument)this.Document;
            object oMissing = null;
            object oMissing2 = null;
            // OLECMDEXECOPT_PROMPTUSER makes the browser show its print dialog; both in and out
            // arguments are passed as null.
            this.ExecWB(OLECMDID.OLECMDID_PRINT, OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER,
                    ref oMissing, ref oMissing2);
        }

        /// <summary>
        /// print preview
        /// </summary>
        public void PrintPreview()
        {
            mshtml.HTMLDocument doc = (mshtml.HTMLDocument)this.Document;
            object oMissing = null;
            object oMissing2 = null;
            // Opens the browser's own preview window for the current document.
            this.ExecWB(OLECMDID.OLECMDID_PRINTPREVIEW, OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER,
                            ref oMissing, ref oMissing2);
        }

        /// <summary>
        /// save as
        /// </summary>
        public void SaveAs(string strFile, string strFilter, string strDefault)
        {
            mshtml.HTMLDocument doc = (mshtml.HTMLDocument)this.Document;
            object oMissing = 0;
            // With showUI set to true, the document's SaveAs command opens the browser's Save As
            // dialog, so the user picks the file name there.
            doc.execCommand("SaveAs", true, oMissing);
        }

        /// <summary>
        /// load from file
        /// </summary>
        public void LoadFromFile(string strFile)
        {
            object oMissing = null;
            this.Navigate(strFile, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
            // Pumps the message loop until the browser reports interactive or complete, so
            // Document can be used as soon as this method returns.
            while (this.ReadyState < tagREADYSTATE.READYSTATE_INTERACTIVE)
                Application.DoEvents();
        }

        /// <summary>
        /// load from html content
        /// </summary>
        public void LoadFromContent(string strContent)
        {
            // Loading a blank page first gives the control a document with a body that the next
            // line can write into.
            LoadFromFile("about:blank");

            mshtml.HTMLDocument doc = (mshtml.HTMLDocument)this.Document;
            doc.body.innerHTML = strContent;
        }

        /// <summary>
        /// transform and load from xslt to html
        /// </summary>
        public string LoadFromXsltToHtml(string strXslt, XmlDocument doc)
        {
            string strRet = string.Empty;
            string strOutputPath = Application.StartupPath +
                "\\" + Guid.NewGuid().ToString() + "Temp_Output_" + this.Name + ".html";
            try
            {
                XslTransform transform = new XslTransform();
                StringReader stringReader = new StringReader(strXslt);
                XPathDocument xsltDoc = new XPathDocument(stringReader);
                // The stylesheet is parsed from the string through an XPathDocument and loaded
                // with this assembly's evidence.
                transform.Load(xsltDoc, null, this.GetType().Assembly.Evidence);

                XPathNavigator navigator = doc.DocumentElement.CreateNavigator();
                XsltArgumentList xsltArgs = new XsltArgumentList();
                // Registers an extension object under the namespace urn:wp, which lets the
                // stylesheet call its methods.
                xsltArgs.AddExtensionObject("urn:wp", new Evnevia.XsltExtend.XsltExtendForUI());
                MemoryStream memStrem = new MemoryStream();
                StreamWriter streamWriter = new StreamWriter(memStrem, Encoding.UTF8);

                // The XML root is transformed into a UTF-8 writer backed by the memory stream, and
                // the stream's bytes are then decoded back into a string.
                transform.Transform(navigator, xsltArgs, streamWriter, null);

                byte[] aryContent = memStrem.ToArray();
                string strOutput = Encoding.UTF8.GetString(aryContent);
                memStrem.Close();
                streamWriter.Close();

                LoadFromContent(strOutput);
                strRet = strOutput;
                return strRet;
            }
            catch (Exception ex)
            {
                // Any failure while parsing, transforming or loading is shown in an error dialog,
                // and the method then returns an empty string.
                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
                return string.Empty;
            }
        }

    }
}
