/*
 * Builds the report designer's controls: text labels sized to their text, images, lines, line
 * breaks, tables and cells with their dummy counterparts, and elements bound to XML schema
 * instances. The select buttons call these static methods to get a fresh control for each request.
 * The instance methods turn a schema node into a control whose property object records the node's
 * schema path. Complex instances become free-style elements, while other instances and attributes
 * become element labels, where getBaseType walks the XML schema type chain to name the underlying
 * type.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterElements;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls;
using System.Drawing;
using System.Xml.Schema;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls
{
	/// <summary>
	/// Summary description for ReportWriterControlFactory.
	/// </summary>
	public class ReportWriterControlFactory
	{
		public static Control GetEditableLabel(string strText)
		{
			ReportWriterUIEditableLabel lb=new ReportWriterUIEditableLabel();
			lb.Font = new Font(lb.Font.FontFamily,12,FontStyle.Bold);
			lb.Text = strText;
			// The label is sized to fit its text as measured in its font, plus 4 pixels of width;
			// the editable label uses a 12-point bold font.
			SizeF Sf=lb.CreateGraphics().MeasureString(lb.Text, lb.Font);

			lb.Width = Sf.ToSize().Width+4;
			lb.Height = Sf.ToSize().Height;

			return lb;
		}

		public static Control GetLabel(string strText)
		{
			ReportWriterUILabel lb=new ReportWriterUILabel();
			// Same sizing as GetEditableLabel, but this builds the plain label type with a
			// 16-point bold font.
			lb.Font = new Font(lb.Font.FontFamily,16,FontStyle.Bold);
			lb.Text = strText;
			SizeF Sf=lb.CreateGraphics().MeasureString(lb.Text, lb.Font);

			lb.Width = Sf.ToSize().Width+4;
			lb.Height = Sf.ToSize().Height;

			return lb;
		}

		public static Control GetImage(Image img)
		{
			ReportWriterUIImage pb=new ReportWriterUIImage();

			// With a null image the control keeps whatever image its constructor gave it.
			if( img !=null)
				pb.Image = img;
			return pb;
		}

		public static Control GetNewLine()
		{
			ReportWriterUINewLine ln=new ReportWriterUINewLine();
			return ln;
		}

		public static Control GetLine(Color colorLine)
		{
			ReportWriterUILine ln=new ReportWriterUILine();
			// Lines start at 710 by 10 pixels; the cast assumes the line control created a line
			// property object and would throw an InvalidCastException otherwise.
			ln.Size = new Size(710,10);
			((ReportWriterUILinePropertyObject)ln.ReportWriterPropertyObject).LineColor = colorLine;
			return ln;
		}

		public static Control GetTable()
		{
			ReportWriterTableControl tb = new ReportWriterTableControl();
			return tb;
		}

		public static Control GetTableCell(ReportWriterTableControl table)
		{
			ReportWriterTableCell cell=new ReportWriterTableCell();
			// The cell gets a default size and a back-reference to its table; it is not added to
			// the table's controls here.
			cell.Size = new Size(100,30);
			cell.ParentTable = table;
			return cell;
		}

		public static Control GetDummy()
		{
			ReportWriterDummyControl tb = new ReportWriterDummyControl();
			return tb;
		}

		public static Control GetDummyCell(ReportWriterDummyControl table)
		{
			ReportWriterDummyCell cell=new ReportWriterDummyCell();
			// Dummy cells get a 20 by 20 default size and the same back-reference as table cells.
			cell.Size = new Size(20,20);
			cell.ParentTable = table;
			return cell;
		}

		public static Control GetInstanceControl(SchemaInstance instance)
		{
			// Only a ComplexInstance gets a free-style element; every other instance, including
			// simple ones, becomes an element label.
			if( instance is ComplexInstance )
				return GetComplexInstanceControl((ComplexInstance)instance);
			else 
				return GetOtherInstanceControl(instance);
		}

		public static Control GetInstanceControl(AttributeInstance attrInstance, SchemaInstance instance)
		{
			// Attributes always take the label path, named by the attribute key and placed under
			// the owning instance's path.
			return GetOtherAttrInstanceControl(attrInstance, instance);
		}

		public static Control GetComplexInstanceControl(ComplexInstance instance)
		{
			ReportWriterFreeStyleElement fc=new ReportWriterFreeStyleElement();
			((ReportWriterFreeStyleElementPropertyObject)fc.ReportWriterPropertyObject).SchemaPath = instance.GetFullPath();

			// Both the start tag and the end tag carry the instance name.
			fc.ElementStartTag.Text=instance.Name;
			fc.ElementEndTag.Text=instance.Name;
			return fc;
		}

		public static string getBaseType(object xmlSchemaType)
		{
			// If the argument is not a schema type, its own runtime type is the one named below.
			object baseType=xmlSchemaType;
			// The test matches XmlSchemaType itself or a direct subclass only; deeper subclasses
			// are treated like any other object.
			if( xmlSchemaType.GetType() == typeof( XmlSchemaType ) || 
				xmlSchemaType.GetType().BaseType == typeof( XmlSchemaType ) )
			{
				XmlSchemaType currType =(XmlSchemaType)xmlSchemaType;
				// Climbs while the base is still a schema type, so the loop stops at the first
				// base that is something else, and that object's runtime type is the one named.
				while( currType.BaseSchemaType != null &&
					( currType.BaseSchemaType.GetType() == typeof( XmlSchemaType ) || 
					currType.BaseSchemaType.GetType().BaseType == typeof( XmlSchemaType ) ) )
					currType = (XmlSchemaType)currType.BaseSchemaType;

				baseType = currType.BaseSchemaType;
			}

			string strBaseType=string.Empty;
			strBaseType = baseType.GetType().ToString();
			// The result is the part of the runtime type's full name after the first underscore,
			// so a type named Ns.Foo_bar gives bar; with no underscore IndexOf returns -1, iStart
			// becomes 0 and the result is empty.
			int iStart = strBaseType.IndexOf('_')+1;
			int iEnd = strBaseType.Length;
			if( iStart !=0)
				return strBaseType.Substring(iStart,iEnd-iStart);
			else 
				return string.Empty;
		}

		public static Control GetOtherInstanceControl(SchemaInstance instance)
		{
			ReportWriterElementLabel lb=new ReportWriterElementLabel(instance.Name);
			lb.ReportWriterPropertyObject.SchemaPath = instance.GetFullPath();

			lb.ElementStartTag.Text=instance.Name;
			lb.ElementEndTag.Text=instance.Name;

			// This is an exact type match, so a subclass of the label property object gets no type
			// information.
			if( lb.ReportWriterPropertyObject.GetType() == typeof( ReportWriterElementLabelPropertyObject ))
			{
				ReportWriterElementLabelPropertyObject propObj = (ReportWriterElementLabelPropertyObject)lb.ReportWriterPropertyObject;
				
				if( instance.GetType() == typeof( SimpleInstance)||
					instance.GetType().BaseType == typeof( SimpleInstance ) )
				{
					// For simple instances BaseType comes from the schema type chain. CurrentType
					// is the schema type's own name when the referenced type is a schema type, and
					// otherwise repeats the base type name.
					propObj.BaseType=getBaseType(instance.RefType);

					if( instance.RefType.GetType() == typeof( XmlSchemaType ) ||
						instance.RefType.GetType().BaseType == typeof( XmlSchemaType ) )
						propObj.CurrentType = ((XmlSchemaType)instance.RefType).Name;
					else 
						propObj.CurrentType = propObj.BaseType;
				}
			}
			return lb;
		}

		public static Control GetOtherAttrInstanceControl(AttributeInstance attrInstance,SchemaInstance instance)
		{
			ReportWriterElementLabel lb=new ReportWriterElementLabel(attrInstance.Key);
			// For example, if GetFullPath returns /order/item and the key is id, the path becomes
			// /order/item/@id.
			lb.ReportWriterPropertyObject.SchemaPath = instance.GetFullPath()+"/"+"@"+attrInstance.Key;

			lb.ElementStartTag.Text=attrInstance.Key;
			lb.ElementEndTag.Text=attrInstance.Key;

			if( lb.ReportWriterPropertyObject.GetType() == typeof( ReportWriterElementLabelPropertyObject ))
			{
				ReportWriterElementLabelPropertyObject propObj = (ReportWriterElementLabelPropertyObject)lb.ReportWriterPropertyObject;
				if( instance.GetType() == typeof( SimpleInstance)||
					instance.GetType().BaseType == typeof( SimpleInstance ) )
				{
					// Only CurrentType is set here, copied from whatever BaseType the property
					// object already holds; no schema type is examined for attributes.
					propObj.CurrentType=propObj.BaseType;
				}
			}
			return lb;
		}
	}
}
