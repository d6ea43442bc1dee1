/*
 * Supplies IComparer implementations that order XML schema objects by local name only, so two
 * names that differ just in namespace compare as equal. QNameComparator, CTComparator and
 * EComparator each cast both arguments to one type and compare the Name strings with the
 * culture-sensitive String.CompareTo, and an argument of another type throws InvalidCastException.
 * EQComparator accepts a mix of elements, qualified names and schema types, puts nulls first and
 * places types before elements or names.
 */
using System;
using System.Collections;
using System.Xml.Schema;
using System.Xml;

namespace Evnevia.Composer.Schema.Impl
{
	internal class QNameComparator:IComparer
	{
		public int Compare(object x, object y)
		{
			XmlQualifiedName ptr1 = (XmlQualifiedName)x;
			XmlQualifiedName ptr2 = (XmlQualifiedName)y;
			int res = ptr1.Name.CompareTo(ptr2.Name);
			return res;
		}
	}

	internal class CTComparator:IComparer
	{
		public int Compare(object x, object y)
		{
			int res = 0;
			XmlSchemaType ptr1 = (XmlSchemaType)x;
			XmlSchemaType ptr2 = (XmlSchemaType)y;
			res = ptr1.QualifiedName.Name.CompareTo(ptr2.QualifiedName.Name);
			return res;
		}
	}

	internal class EQComparator:IComparer
	{
		/// <summary>
		/// Example: x is an element named "b" with no inline type and y is a schema type named "a".
		/// ptr1 is set and only xsde1 is non-null, so the result is 1 and the element sorts after
		/// the type whatever the names.
		/// </summary>
		public int Compare (object x, object y)
		{
			XmlQualifiedName ptr1 = null;
			XmlQualifiedName ptr2 = null;
			XmlSchemaElement xsde1 = null;
			XmlSchemaElement xsde2 = null;
			XmlSchemaType xsdt1 = null;
			XmlSchemaType xsdt2 = null;
									
			if( x != null && y != null )
			{
				if( x is XmlSchemaElement )
				{
					xsde1 = x as XmlSchemaElement;
					// Only elements without an inline type get a name to compare. An element with
					// an inline type keeps ptr1 null, so its declared Name is used in the checks
					// below.
					if( xsde1.SchemaType == null )
					{
						ptr1 = xsde1.QualifiedName;
						if( ptr1.IsEmpty )
							ptr1 = new XmlQualifiedName(xsde1.Name);
					}
				}

				if( y is XmlSchemaElement )
				{
					xsde2 = y as XmlSchemaElement;
					if( xsde2.SchemaType == null )
					{
						ptr2 = xsde2.QualifiedName;
						if( ptr2.IsEmpty )
							ptr2 = new XmlQualifiedName( xsde2.Name );
					}
				}

				if( x is XmlQualifiedName )
				{
					ptr1 = (XmlQualifiedName)x;
					// A bare qualified name gets an empty placeholder element, so it takes the
					// element branches below and compares by its name alongside real elements.
					xsde1 = new XmlSchemaElement();
				}

				if( y is XmlQualifiedName )
				{
					ptr2 = (XmlQualifiedName)y;
					xsde2 = new XmlSchemaElement();
				}

				if( ptr1 != (XmlQualifiedName)null || ptr2 != (XmlQualifiedName)null )
				{
					if( xsde1 != null && xsde2 != null )
					{
						// If one side is an element with an inline type, its name is still null
						// here, so its declared Name is compared instead.
						return String.Compare(ptr1 != null ? ptr1.Name : xsde1.Name, ptr2 != null ? ptr2.Name : xsde2.Name);
					}
					else if( xsde1 != null && xsde2 == null )
						return 1;
					else if( xsde1 == null && xsde2 != null )
						return -1;
					else
					{
						xsdt1 = (XmlSchemaType)x;
						xsdt2 = (XmlSchemaType)y;
						return xsdt1.QualifiedName.Name.CompareTo(xsdt2.QualifiedName.Name);
					}
				}
				else
				{
					// Reached when neither side has a name. Two elements with inline types compare
					// by declared Name, and anything that is not an element is cast to
					// XmlSchemaType.
					if( xsde1 != null && xsde2 != null )
						return String.Compare(xsde1.Name, xsde2.Name);
					else if( xsde1 != null )
						return 1;
					else if( xsde2 != null )
						return -1;
					xsdt1 = (XmlSchemaType)x;
					xsdt2 = (XmlSchemaType)y;
					return xsdt1.QualifiedName.Name.CompareTo(xsdt2.QualifiedName.Name);
				}
			}
			else if( x == null && y == null )
				return 0;
			else if( x != null && y == null )
				return 1;
			return -1;
		}
	}
	internal class EComparator:IComparer
	{
		public int Compare(object x,object y)
		{
			XmlSchemaElement E1=(XmlSchemaElement)x;
			XmlSchemaElement E2=(XmlSchemaElement)y;
			int result=0;
			result=E1.Name.CompareTo(E2.Name);
			return result;
		}

	}
}
