/*
 * Shared base for nodes with simple values: it keeps the value's CLR type, a restriction name and
 * the schema facets, and extends the inherited comment builders with a data-type header, one line
 * per non-enumeration facet and, in the text form, one entry per admissible value.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using System.Data;
using System.Text;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class SimpleInstance : SchemaInstance
	{
		#region class variables 
		private XmlSchemaObjectCollection facets;

		private Type baseDataType = null;

		private string strRestriction = string.Empty;
		#endregion
		
		#region class constructor
		public SimpleInstance()
		{
		}

		#endregion

		#region public functions
		public override StringBuilder GetComments()
		{
			StringBuilder comments = base.GetComments();
			
			// BaseDataType must have been set by a subclass SetInfo, or .Name throws
			// NullReferenceException.
			string str = "Data Type : " + baseDataType.Name + '\r' + '\n' + '\r' + '\n';
			comments.Insert(0, str);

			foreach (string t in GetFacetsComment())
			{
				comments.Append(t);
				comments.Append(NewLine);
			}

			return comments;
		}

		public override ArrayList GetCommentsText()
		{
			ArrayList list = base.GetCommentsText();
			
			string str = (string)list[0];
			
			str = " <" + Name + "> ... </" + Name + ">. Data Type : " + baseDataType.Name + ". " + str;
			
			foreach (string t in GetFacetsComment()) str += t + " ";
			
			list[0] = str;

			// Admissible values follow the summary as separate list entries.
			list.AddRange(GetEnumerationComment());

			return list;
		}

		public ArrayList GetEnumerationComment()
		{
			ArrayList list = new ArrayList();
			// With Facets null the list is empty, even when the code list has a table for this
			// path.
			if (facets != null)
			{
				string str = " <" + Name + "> ... </" + Name + ">: Admissable values: ";
				
				// SchemaStructure must be set; keys use backslashes, so path "Order/Line/Qty" is
				// looked up as "Order\Line\Qty".
				Hashtable codes = this.SchemaStructure.CodeList;
				if (codes.Contains(GetFullPath().Replace("/", "\\")))
				{
					DataTable dataTable = (DataTable)codes[GetFullPath().Replace("/", "\\")];
					// Example: a row with CodeType "A" and CodeDescription "Active" for element
					// Status gives " <Status> ... </Status>: Admissable values: A means Active. ".
					foreach (System.Data.DataRow row in dataTable.Rows) list.Add(str + (row["CodeType"] as string) + " means " + (row["CodeDescription"] as string) + ". ");
				}
				else
				{
					XmlSchemaObjectEnumerator enumerator = facets.GetEnumerator();
					while (enumerator.MoveNext())
					{
						XmlSchemaFacet facet = (XmlSchemaFacet)enumerator.Current;
						if (facet is XmlSchemaEnumerationFacet) list.Add(str + facet.Value + ". ");
					}
				}
			}
			return list;
		}

		public ArrayList GetFacetsComment()
		{
			ArrayList comments = new ArrayList();
			if (facets != null)
			{
				XmlSchemaObjectEnumerator enumerator = facets.GetEnumerator();
				while (enumerator.MoveNext())
				{
					XmlSchemaFacet facet = (XmlSchemaFacet)enumerator.Current;
					if (!(facet is XmlSchemaEnumerationFacet))
					{
						// Example: an XmlSchemaMaxLengthFacet with value 10 becomes "MaxLength:
						// 10.".
						string str = facet.GetType().Name;
						str = str.Replace("XmlSchema", "");
						str = str.Replace("Facet", "");
						str = str + ": " + facet.Value + ".";
						comments.Add(str);
					}
				}
			}
			return comments;
		}
		#endregion
	
		#region getter and setter methods for the private class variables

		public Type BaseDataType
		{
			get{return this.baseDataType;}
			set{this.baseDataType = value;}
		}

		public string Restriction
		{
			get{return this.strRestriction;}
			set{this.strRestriction = value;}
		}

		public XmlSchemaObjectCollection Facets
		{
			get{return this.facets;}
			set{this.facets = value;}
		}
		#endregion
	}
}
