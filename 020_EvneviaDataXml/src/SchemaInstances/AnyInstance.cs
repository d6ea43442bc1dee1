/*
 * Schema node for an element with unrestricted content; it adds "Type : Any" to both comment forms
 * and creates AnyValue objects.
 */
using System;
using System.Xml.Schema;
using System.Collections;
using System.Text;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class AnyInstance : SchemaInstance
	{

		public AnyInstance()
		{
		}

		public override StringBuilder GetComments()
		{
			StringBuilder comments = base.GetComments();
			string str = "Type : Any" + '\r' + '\n';
			comments.Insert(0, str);
			return comments;
		}

		public override ArrayList GetCommentsText()
		{
			ArrayList list = base.GetCommentsText();
			// The base always returns one sentence at index 0, which gets the element tags and
			// type prepended here.
			string str = (string)list[0];
			str = " <" + Name + "> ... </" + Name + ">. Type : Any. " + str;
			list[0] = str;
			
			return list;
		}

		public override ValueInstance GetValueInstance()
		{
			return new AnyValue();
		}
	}
}
