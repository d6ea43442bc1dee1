/*
 * Supplies a property-grid file picker for image paths. EditValue opens an OpenFileDialog, which
 * InitializeDialog fills with image-type filters. It returns the chosen path, or the incoming
 * value when the dialog is cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls
{
	/// <summary>
	/// ImageFileNameEditor 的摘要描述。
	/// </summary>
	public class ImageFileNameEditor : FileNameEditor
	{
		public ImageFileNameEditor()
		{
		}

		// Shows the file dialog here, because Mono's FileNameEditor leaves EditValue and
		// InitializeDialog unimplemented (they throw).
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			InitializeDialog(openFileDialog);
			return openFileDialog.ShowDialog() == DialogResult.OK ? openFileDialog.FileName : value;
		}
		
		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			// Each description|pattern pair is one dropdown entry; the bitmap entry comes first
			// and so is selected by default.
			openFileDialog.Filter = "Bitmap files (*.bmp)|*.bmp|GIF files (*.gif)|*.gif|JPG files (*.jpg)|*.jpg|JEPG files (*.jpeg)|*.jpeg|PNG files (*.png)|*.png|Icon files (*.ico)|*.ico|All files (*.*)|*.*";
		}
	}
}
