// Stand-in for System.Data.OleDb.OleDbParameter as the logger data services build it: Mono
// implements no OleDb (its OleDb classes throw on construction), so the parameters that the
// services hand to DataAccessLayer11 are these. The OleDbType enum is still the framework's.
using System;
using System.Data.OleDb;

namespace Evnevia.DbDataService
{
	/// <summary>
	/// A parameter of a Jet statement: bound by its position, as Jet binds, so its name is only a label.
	/// </summary>
	public sealed class OleDbParameter
	{
		public OleDbParameter(string name, OleDbType dataType)
		{
			ParameterName = name;
			OleDbType = dataType;
		}

		public OleDbParameter(string name, OleDbType dataType, int size)
			: this(name, dataType)
		{
			Size = size;
		}

		public string ParameterName { get; set; }

		public OleDbType OleDbType { get; set; }

		/// <summary>Largest length of a text value sent to the database; 0 = no limit.</summary>
		public int Size { get; set; }

		public object Value { get; set; }
	}
}
