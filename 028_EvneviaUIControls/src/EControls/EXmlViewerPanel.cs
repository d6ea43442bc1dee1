/*
 * Wraps an EXmlViewer and re-raises its TextChanged and KeyDown events with the panel as sender,
 * so listeners never touch the inner viewer. The panel keeps no state but that viewer.
 * InitializeComponent, called from the constructor, attaches the forwarding handlers, and each
 * member below passes straight through to the viewer.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.EControls
{
    /// <summary>
    /// Panel that holds an EXmlViewer filling it, and hands loading, saving and printing on to it.
    /// </summary>
    public class EXmlViewerPanel : System.Windows.Forms.Panel
    {
        private EXmlViewer xmlViewer;

        /// <summary>
        /// Raised when the text of the viewer changes.
        /// </summary>
        public new event EXmlViewerPanelTextChangedEventHandler TextChanged;
        /// <summary>
        /// Raised on a key press in the viewer; the args are the KeyEventArgs.
        /// </summary>
        public new event EXmlViewerPanelKeyDownEventHandler KeyDown;

        public EXmlViewerPanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.xmlViewer = new EXmlViewer();
            this.SuspendLayout();
            // 
            // xmlViewer
            // 
            this.xmlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xmlViewer.Name = "xmlViewer";
            this.xmlViewer.TextChanged += new EventHandler(xmlViewer_TextChanged);
            this.xmlViewer.KeyDown += new KeyEventHandler(xmlViewer_KeyDown);
            // 
            // EXmlViewerPanel
            // 
            this.Controls.Add(this.xmlViewer);
            this.ResumeLayout(false);
        }

        #region Main
        public void LoadXml(string strXml)
        {
            xmlViewer.Load(strXml);
        }

        public void LoadXmlFile(string strFile)
        {
            xmlViewer.LoadXmlFile(strFile);
        }

        /// <summary>
        /// Writes the shown text to the file in UTF-8.
        /// </summary>
        public void SaveInUTF8File(string strFile)
        {
            // Append is false, so an existing file is overwritten rather than extended;
            // StreamWriter with Encoding.UTF8 also writes the UTF-8 byte order mark at the start
            // of the file.
            using (StreamWriter writer = new StreamWriter(strFile, false, Encoding.UTF8))
                writer.Write(xmlViewer.Text);
        }

        public void SaveFile(string strFile, RichTextBoxStreamType fileType)
        {
            xmlViewer.SaveFile(strFile, fileType);
        }

        public void Print()
        {
            xmlViewer.Print();
        }

        public void PrintPreview()
        {
            xmlViewer.PrintPreview();
        }
        #endregion

        #region Events
        private void xmlViewer_TextChanged(object sender, EventArgs e)
        {
            // With no subscriber the event field is null, so the check keeps a text change from
            // throwing; the viewer's EventArgs are passed on unchanged.
            if (TextChanged != null)
                TextChanged(this, e);
        }

        private void xmlViewer_KeyDown(object sender, KeyEventArgs e)
        {
            // The same KeyEventArgs object is handed on, so a handler that sets Handled or
            // SuppressKeyPress changes it for the viewer as well.
            if (KeyDown != null)
                KeyDown(this, e);
        }
        #endregion

        #region Properties
        public bool ReadOnly
        {
            get { return xmlViewer.ReadOnly; }
            set { xmlViewer.ReadOnly = value; }
        }

        public bool UseNewLine
        {
            get { return xmlViewer.UseNewLine; }
            set { xmlViewer.UseNewLine = value; }
        }

        /// <summary>
        /// The panel holds no text of its own: both get and set go to the viewer's Text.
        /// </summary>
        public override string Text
        {
            get { return xmlViewer.Text; }
            set { xmlViewer.Text = value; }
        }

        public bool IsUserInteractModified
        {
            get { return xmlViewer.IsUserInteractModified; }
        }
        #endregion
    }
}
