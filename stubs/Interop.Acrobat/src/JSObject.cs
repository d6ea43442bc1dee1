// Stands in for the JavaScript object that Acrobat's AcroExch.PDDoc.GetJSObject hands out: of
// its Doc methods, the XFA form-data calls exportXFAData and importXFAData, reached by late
// binding under the names ExportXFAData and ImportXFAData. The data is read and filled with
// iTextSharp's XfaForm.
using System;
using System.Xml;
using iTextSharp.text.pdf;

namespace Interop.Acrobat
{
    public class JSObject
    {
        internal const string XfaDataName = "data";
        internal const string XfaDataNamespace = "http://www.xfa.org/schema/xfa-data/1.0/";
        private readonly AcroPDDocClass mDoc;

        internal JSObject(AcroPDDocClass doc)
        {
            mDoc = doc;
        }

        /// <summary>
        /// The xfa:data element under the form's datasets, which holds the form data.
        /// </summary>
        private XmlElement DataNode()
        {
            XfaForm xfa = mDoc.Xfa;
            if (xfa == null || !xfa.XfaPresent || xfa.DatasetsNode == null)
                throw new InvalidOperationException("The document holds no XFA form.");
            XmlElement data = xfa.DatasetsNode[XfaDataName, XfaDataNamespace];
            if (data == null)
                throw new InvalidOperationException("The XFA form holds no data.");
            return data;
        }

        /// <summary>
        /// Writes the form data to cPath: the whole XDP package if bXDP is true, else the plain
        /// XML data (the data root element).
        /// </summary>
        public void ExportXFAData(string cPath, bool bXDP)
        {
            XmlElement data = DataNode();
            XmlDocument output = new XmlDocument();
            output.AppendChild(output.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlNode root = bXDP ? mDoc.Xfa.DomDocument.DocumentElement : FirstElement(data);
            if (root != null)
                output.AppendChild(output.ImportNode(root, true));
            output.Save(cPath);
        }

        /// <summary>
        /// Replaces the form data with the XML data in cPath.
        /// </summary>
        public void ImportXFAData(string cPath)
        {
            XmlElement data = DataNode();
            XmlDocument input = new XmlDocument();
            input.XmlResolver = null;
            input.Load(cPath);
            while (data.HasChildNodes)
                data.RemoveChild(data.FirstChild);
            data.AppendChild(data.OwnerDocument.ImportNode(input.DocumentElement, true));
            mDoc.Xfa.Changed = true;
        }

        private static XmlElement FirstElement(XmlNode parent)
        {
            foreach (XmlNode child in parent.ChildNodes)
                if (child is XmlElement)
                    return (XmlElement)child;
            return null;
        }
    }
}
