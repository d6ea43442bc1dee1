/*
 * Builds a report block that holds dropped report controls and turns them into either an XSLT
 * stylesheet or a saved template tree. GetTemplateControl walks the child controls recursively
 * into ReportWriterControl objects. The five-argument RenderXsl stores the root element, namespace
 * declaration and data info in fields, then calls the three-argument RenderXsl. That method reads
 * those fields and the schema location and writes the stylesheet header, a CheckCurrentRow helper
 * template, and one match template whose HTML body wraps every IReportWriter child in a table row.
 * Subclasses such as the dummy cell override the three-argument form.
 */
using System;

using System.Windows.Forms;

using Evnevia.UI.Controls.DragDropControl;

using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons;

namespace Evnevia.UI.Controls.ReportWriters
{
	/// <summary>
	/// ReportWriterSection ¡C
	/// </summary>
    public class ReportWriterSection : DragDropControlPage, IReportWriter
    {
        private ReportWriterPropertyObject reportWriterPropertyObject = null;
        public ReportWriterPropertyObject ReportWriterPropertyObject
        {
            get { return this.reportWriterPropertyObject; }
            set { this.reportWriterPropertyObject = value; }
        }

        public ReportWriterControl GetTemplateControl()
        {
            ReportWriterControl template = new ReportWriterControl();
            template.Type = this.GetType().ToString();
           
            // The type is the full class name from GetType. Every child must be an IReportWriter,
            // because each one is cast without a check. When there are no children,
            // ReportWriterControls stays null.
            template.ReportWriterControlProperty = reportWriterPropertyObject.GetTemplateProperty();

            if (Adapter.DragDropControls.Controls.Count > 0)
            {
                template.ReportWriterControls = new RoportWriterTempletes.ReportWriterControls();
                template.ReportWriterControls.ReportWriterControlGroup = new ReportWriterControl[Adapter.DragDropControls.Controls.Count];

                for (int i = 0; i < Adapter.DragDropControls.Controls.Count; i++)
                    template.ReportWriterControls.ReportWriterControlGroup[i] = ((IReportWriter)Adapter.DragDropControls.Controls[i]).GetTemplateControl();
            }

            return template;
        }


        public ReportWriterSection()
        {
            reportWriterPropertyObject = new ReportWriterSectionPropertyObject(this);
            this.reportWriterPropertyObject.Type = "Block";

            Adapter = new ReportWriterSectionAdapter(this);

            this.FunctionController = new ReportWriterFunctionControllerBase(this);
            // Drops are accepted only from the report tree view and the select buttons, which are
            // identified by their SenderType strings.
            FunctionController.AllowDropTypes = new string[] { ReportWriterTreeView.SenderType, ReportWriterSelectButton.SenderType };

            this.AutoScroll = false;
            this.BorderStyle = BorderStyle.FixedSingle;
        }
        
        private bool setHeightStatus = false;
        
        public virtual string RenderXsl(bool bRepeat, string strRepeat, string strRootElement, string strNameSpace, string dataInfo)
        {
            strRoot = strRootElement;
            // strNameSpace and dataInfo are both trimmed for this test, so null for either throws.
            // A namespace 'urn:orders' becomes the declaration xmlns:n1='urn:orders' and the
            // element prefix '/n1:'. An empty namespace gives no declaration and the prefix ''.
            if (strNameSpace.Trim() != "")
                this.strNameSpace = "xmlns:n1='" + strNameSpace + "'";
            else
                this.strNameSpace = string.Empty;

            if (dataInfo.Trim() != "")
                strDataInfo = dataInfo;
            else
                strDataInfo = string.Empty;
            
            // The fields set above outlive this call, so a later direct call to the three-argument
            // form reuses the last root, namespace and data info.
            string strXsl = RenderXsl(bRepeat, strRepeat, this.strNameSpace == "" ? "" : "/n1:");
            return strXsl;
        }

        private string strRoot = string.Empty;
        private string strSL = string.Empty;
        private string strNameSpace = string.Empty;
        private string strDataInfo = string.Empty;

        

        public virtual string RenderXsl(bool bRepeat, string strRepeat, string strN1)
        {
            // The wp prefix, bound to urn:wp, serves the extension calls that children emit;
            // exclude-result-prefixes keeps it out of the HTML output.
            string strex = "xmlns:wp='urn:wp' exclude-result-prefixes='wp' ";

            string strXsl = "<?xml version='1.0'?>" +
                "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform' " +
                strex + strNameSpace + (strSL == "" ? "" : " xmlns:schemaLocation='" + strSL + "'") + ">";


            strXsl += GenerateCheckTableBorderTopTemplate();



            // The match pattern is chosen as follows. No root element gives 'root'. A root with no
            // prefix gives '/'. With prefix '/n1:' and root 'Orders', it is '/n1:Orders'.
            if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strRoot))
                strXsl = strXsl + "<xsl:template  match='root'>";
            else
                strXsl = strXsl + "<xsl:template  match='" + (strN1 == "" ? "/" : (strN1 + strRoot)) + "'>";
            strXsl +=	"<html>"
                +	   "<head></head>"
                +	   "<body " + this.reportWriterPropertyObject.GetStyle() + ">";



            TableHelper table = new TableHelper();
            table.StartTable(this.reportWriterPropertyObject.GetStyle());

            foreach (IDragDropControl dragDropControl in this.Adapter.DragDropControls.Controls)
            {
                if (dragDropControl is IReportWriter)
                {
                    IReportWriter reportWriter = (IReportWriter)dragDropControl;
                    string startElement = string.Empty;

                    // Children always render without repeat here, whatever bRepeat and strRepeat
                    // the caller passed.
                    startElement += reportWriter.RenderXsl(false, "", strN1);

                    table.AppendRow(startElement, "", "top", "");
                }
            }

            strXsl += table.GetTable();

            strXsl += "</body>"
                +	  "</html>";
            strXsl += "</xsl:template>";

            strXsl += "</xsl:stylesheet>";

            // Removes the prefix from attribute steps: with strN1 '/n1:', the text '/n1:@id'
            // becomes '/@id'.
            strXsl = strXsl.Replace(strN1 + "@", "/@");
            return strXsl;
        }

        /// <summary>
        /// When set to a non-empty value, the stylesheet element gains an xmlns:schemaLocation
        /// attribute carrying this text.
        /// </summary>
        public string SchemaLocation
        {
            get 
            {
                return strSL; 
            }
            set
            {
                strSL = value;
            }
        }

        public bool SetHeightStatus
        {
            get { return setHeightStatus; }
            set { setHeightStatus = value; }
        }

        /// <summary>
        /// Emits the named template CheckCurrentRow, which outputs a border width. It outputs 0
        /// when borderWidth is not above 0, and borderWidth when currentRow is 1 or less. After the
        /// first row, it outputs borderWidth only if tableRowCount is above 1, and 0 otherwise. For
        /// borderWidth 2, currentRow 3 and tableRowCount 1 the output is 0; with currentRow 1 it is
        /// 2. tableRowCount defaults to 0, and each line ends with CRLF.
        /// </summary>
        private string GenerateCheckTableBorderTopTemplate()
        {
            System.Text.StringBuilder noBorderContent = new System.Text.StringBuilder(255);

            noBorderContent.AppendFormat("{0}\r\n", "<xsl:template name=\"CheckCurrentRow\">");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:param name=\"currentRow\" />");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:param name=\"borderWidth\" />");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:param name=\"tableRowCount\" select=\"0\"/>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:choose>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:when test=\"$borderWidth &gt; 0\">");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:choose>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:when test=\"$currentRow &gt; 1\">");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:choose>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:when test=\"$tableRowCount &gt; 1\">");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:value-of select=\"$borderWidth\" />");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:when>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:otherwise>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:value-of select=\"0\" />");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:otherwise>");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:choose>");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:when>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:otherwise>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:value-of select=\"$borderWidth\" />");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:otherwise>");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:choose>");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:when>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:otherwise>");
            noBorderContent.AppendFormat("{0}\r\n", "<xsl:value-of select=\"0\" />");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:otherwise>");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:choose>");
            noBorderContent.AppendFormat("{0}\r\n", "</xsl:template>");

            return noBorderContent.ToString();
        }
    }
}
