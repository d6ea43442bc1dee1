/*
 * Lets the user choose the file behind an xs:import or xs:include through a file dialog limited to
 * .xsd files. The chosen file is parsed before it is accepted, so an unreadable schema is rejected
 * with an error message. For an import, the parsed schema's target namespace is copied into the
 * import's Namespace. The full file path is returned, and the SchemaLocation setter stores it in
 * SchemaFullLocation and keeps a "./" prefixed file name as the location.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;


using MessageBoxComponent;

using Common.ExceptionHelper;
using Evnevia.Resources;

namespace Evnevia.Composer.Schema.Impl
{

	/// <summary>
	/// A common dialog to select the schema location.
	/// </summary>
	public class SchemaLocationUIEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			try
			{
				IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// We should always have editorService
				if (editorService != null)
				{
					// If it is xsd:import
					if (context.Instance is SchemaImport_Impl)
					{
						SchemaImport_Impl si = (SchemaImport_Impl)context.Instance;

						OpenFileDialog ofd = new OpenFileDialog ();
						ofd.Filter = "XML Schema files (*.xsd)|*.xsd";

						if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							try
							{
								// Parsing here serves as the acceptance check. If it throws, the
								// message below is shown and the old value is kept.
								XmlSchema newSchema = ReadSchema(ofd.FileName);

								SchemaImport_Impl im = (SchemaImport_Impl)context.Instance;

								// The namespace is set before the path is returned, so the
								// import's namespace matches the selected file.
								im.Namespace = newSchema.TargetNamespace;

								return ofd.FileName;
							}
							catch (Exception ex)
							{
								MsgBox.Show(string.Format("{0}\r\n{1}", ResourceHelper.GetMessage("E-2524"),ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)), DialogType.Error, "Error", false, MessageBoxButtons.OK);								
							}

						}
					}
					else if (context.Instance is SchemaInclude_Impl)
					{					
						SchemaInclude_Impl si = (SchemaInclude_Impl)context.Instance;

						OpenFileDialog ofd = new OpenFileDialog ();
						ofd.Filter = "XML Schema files (*.xsd)|*.xsd";
						if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							try
							{
								// The include only needs a file that parses. Its target namespace
								// is not used.
								XmlSchema newSchema = ReadSchema(ofd.FileName);

								return ofd.FileName;								
							}
							catch (Exception ex)
							{
								MsgBox.Show(string.Format("{0}\r\n{1}", ResourceHelper.GetMessage("E-2524"),ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)), DialogType.Error, "Error", false, MessageBoxButtons.OK);								
							}
						}					
					}
				}
			}
			catch (Exception)
			{				
			}

			// Cancelled dialogs, rejected files, instances of other types and exceptions caught by
			// the outer handler all end here with the value unchanged.
			return value;
		}

		/// <summary>
		/// Reads a schema file without resolving external resources and always closes the file.
		/// </summary>
		private static XmlSchema ReadSchema(string fileName)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Parse;
			// With no resolver, DTDs are parsed but external entities and other external resources
			// are not fetched.
			settings.XmlResolver = null;

			FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

			try
			{
				using (XmlReader reader = XmlReader.Create(fs, settings))
				{
					// A null validation handler makes XmlSchema.Read throw on schema errors
					// instead of reporting them, so the caller's catch sees them.
					return XmlSchema.Read(reader, null);
				}
			}
			finally
			{
				// The stream is closed even when reading throws.
				fs.Close();
			}
		}
	}
}
