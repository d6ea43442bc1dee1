using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
namespace Evnevia.Reader
{
    /// <summary>
    /// File name editor for xml data files.
    /// </summary>
    public class DataFileEditor : FileNameEditor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DataFileEditor()
        {
        }

        /// <summary>
        /// Shows the file dialog here, because Mono's FileNameEditor leaves EditValue and
        /// InitializeDialog unimplemented (they throw).
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            InitializeDialog(openFileDialog);
            return openFileDialog.ShowDialog() == DialogResult.OK ? openFileDialog.FileName : value;
        }

        /// <summary>
        /// Initializes the dialog setting for loaded file 
        /// </summary>
        /// <param name="openFileDialog">dialog name</param>
        protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
            // This replaces the base filter, so the dialog lists only .xml files.
            openFileDialog.Filter = "Xml files (*.xml)|*.xml";
        }
    }
}
