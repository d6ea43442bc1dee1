/*
 * Defines the palette buttons of the report designer. The base button sets the shared flat look
 * and sender type, hands over no object, and loads icons from the assembly's embedded resources.
 * Each subclass shows its own icon and caption and, when asked for its pass object, builds a new
 * control through ReportWriterControlFactory, so every request yields a separate control.
 */
using System.Windows.Forms;
using System.Drawing;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterElements;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons
{
	/// <summary>
	/// Summary description for ReportWriterSelectButton.
	/// </summary>
	public class ReportWriterSelectButton : DragDropSelectButton
	{
		/// <summary>
		/// Type tag assigned to CurrentType of every select button.
		/// </summary>
		public static string SenderType="ReportWriterSelectButton";
		public ReportWriterSelectButton()
		{
			this.CurrentType = ReportWriterSelectButton.SenderType ;
			this.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Height = 20;
		}

		public override DragDropData GetDragDropData()
		{
			return new DragDropData();
		}

		public override object GetPassObject()
		{
			// The base button passes nothing; subclasses return the control they create.
			return null;
		}
		
		public Image GetImage(string strFile)
		{
			// The file name is appended to this folder's resource namespace, so Line.ico is looked
			// up as
			// Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons.Line.ico.
			System.IO.Stream ms = System.Reflection.Assembly.GetExecutingAssembly().
				GetManifestResourceStream 
				("Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons."+strFile);
			Icon ic = new Icon(ms);
			return (Image)ic.ToBitmap();
		}
	}

	public class ReportWriterDummySelectButton : ReportWriterSelectButton
	{
		public ReportWriterDummySelectButton()
		{
			// This button shows the table icon and caption, but it passes a dummy control rather
			// than a table.
			this.Image = GetImage("Table.ico");
			this.Text = "Table";
		}

		public override object GetPassObject()
		{
			return ReportWriterControlFactory.GetDummy();
		}
	}

	public class ReportWriterImageSelectButton : ReportWriterSelectButton
	{
		public ReportWriterImageSelectButton()
		{
			this.Image = GetImage("Image.ico");
			this.Text = "Image";
		}

		public override object GetPassObject()
		{
			// The placed image starts with the same icon the button shows, loaded again for each
			// request.
			return ReportWriterControlFactory.GetImage(GetImage("Image.ico"));
		}
	}

	public class ReportWriterLabelSelectButton : ReportWriterSelectButton
	{
		public ReportWriterLabelSelectButton()
		{
			this.Image = GetImage("Label.ico");
			this.Text = "Label";
		}

		public override object GetPassObject()
		{
			// New labels are editable and start with the text Label.
			return ReportWriterControlFactory.GetEditableLabel("Label");
		}
	}

	public class ReportWriterLineSelectButton : ReportWriterSelectButton
	{
		public ReportWriterLineSelectButton()
		{
			this.Image = GetImage("Line.ico");
			this.Text = "Line";
		}

		public override object GetPassObject()
		{
			// New lines are drawn in light gray.
			return ReportWriterControlFactory.GetLine(Color.LightGray);
		}
	}

	public class ReportWriterNewLineSelectButton : ReportWriterSelectButton
	{
		public ReportWriterNewLineSelectButton()
		{
			this.Image = GetImage("NewLine.ico");
			this.Text = "New Line";
		}

		public override object GetPassObject()
		{
			return ReportWriterControlFactory.GetNewLine();
		}
	}
}
