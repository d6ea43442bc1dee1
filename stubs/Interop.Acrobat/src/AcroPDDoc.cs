// Stands in for Adobe Acrobat's PDF document (COM class AcroExch.PDDoc of Interop.Acrobat) and
// its save flags. The document is read and written with iTextSharp (iTextSharp.LGPLv2.Core);
// its XFA form data is kept as iTextSharp's XfaForm, which the JavaScript object reads and fills.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using iTextSharp.text.pdf;

namespace Interop.Acrobat
{
    public enum PDDocSaveFlags
    {
        PDSaveFull = 1
    }

    public interface AcroPDDoc
    {
        bool Open(string szFullPath);
        bool Close();
        bool SetFlags(int nFlags);
        bool ClearFlags(int nFlags);
        object OpenAVDoc(string szTempTitle);
        object GetJSObject();
        bool Save(short nType, string szFullPath);
    }

    [Guid("5C0F7A3E-9B0D-4F7E-8E51-3A6C2D1B7E03")]
    public class AcroPDDocClass : AcroPDDoc
    {
        private byte[] mContent;
        private XfaForm mXfa;
        private int mFlags;

        internal XfaForm Xfa
        {
            get { return mXfa; }
        }

        public bool Open(string szFullPath)
        {
            try
            {
                return Open(File.ReadAllBytes(szFullPath));
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        internal bool Open(byte[] content)
        {
            try
            {
                PdfReader reader = new PdfReader(content);
                mXfa = new XfaForm(reader);
                reader.Close();
                mContent = content;
                return true;
            }
            catch (Exception)
            {
                // Acrobat answers false for a file that is not a readable PDF.
                return false;
            }
        }

        public bool Close()
        {
            mContent = null;
            mXfa = null;
            return true;
        }

        public bool SetFlags(int nFlags)
        {
            mFlags |= nFlags;
            return true;
        }

        public bool ClearFlags(int nFlags)
        {
            mFlags &= ~nFlags;
            return true;
        }

        public object OpenAVDoc(string szTempTitle)
        {
            if (mContent == null)
                return null;
            AcroAVDocClass avDoc = new AcroAVDocClass();
            avDoc.Show(this);
            return avDoc;
        }

        public object GetJSObject()
        {
            return mContent == null ? null : new JSObject(this);
        }

        /// <summary>
        /// Writes the whole document, with the form data as it now stands, to szFullPath.
        /// </summary>
        public bool Save(short nType, string szFullPath)
        {
            if (mContent == null)
                return false;
            try
            {
                byte[] saved;
                using (MemoryStream output = new MemoryStream())
                {
                    PdfReader reader = new PdfReader(mContent);
                    PdfStamper stamper = new PdfStamper(reader, output);
                    if (mXfa.XfaPresent && mXfa.Changed)
                    {
                        // The stamper writes its own copy of the XFA form when that is changed,
                        // so the form data is carried over into it.
                        XfaForm xfa = stamper.AcroFields.Xfa;
                        XmlElement data = xfa.DatasetsNode[JSObject.XfaDataName, JSObject.XfaDataNamespace];
                        XmlElement source = mXfa.DatasetsNode[JSObject.XfaDataName, JSObject.XfaDataNamespace];
                        // Field values shown on the page follow the form data, as Acrobat
                        // renders them: a field the data does not hold is empty, and a field held
                        // once shows the first data item it binds to (so the items are set last
                        // first). Each field also writes its value back into the form data by its
                        // name, which repeated groups share, so this comes before the data is
                        // carried over.
                        foreach (string field in new List<string>(stamper.AcroFields.Fields.Keys))
                            stamper.AcroFields.SetField(field, "");
                        XfaForm.Xml2SomDatasets som = new XfaForm.Xml2SomDatasets(source);
                        for (int i = som.Order.Count - 1; i >= 0; i--)
                            stamper.AcroFields.SetField(som.Order[i], XfaForm.GetNodeText(som.Name2Node[som.Order[i]]));
                        while (data.HasChildNodes)
                            data.RemoveChild(data.FirstChild);
                        foreach (XmlNode node in source.ChildNodes)
                            data.AppendChild(xfa.DomDocument.ImportNode(node, true));
                        xfa.DatasetsSom = new XfaForm.Xml2SomDatasets(data);
                        xfa.Changed = true;
                    }
                    stamper.Close();
                    reader.Close();
                    saved = output.ToArray();
                }
                File.WriteAllBytes(szFullPath, saved);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
