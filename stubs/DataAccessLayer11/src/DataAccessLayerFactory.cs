// Stand-in for the factory of the maker's DataAccessLayer11 library: makes the access layer named by
// the configuration (default "DataAccessLayer11.OleDbDataAccessLayer") for a connection string.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace DataAccessLayer11
{
	public sealed class DataAccessLayerFactory
	{
		private DataAccessLayerFactory()
		{
		}

		/// <summary>
		/// Returns the access layer of the given type name, or null when no such layer exists here.
		/// The layer opens its database once, so a database that can't be opened throws here.
		/// </summary>
		public static DataAccessLayerBaseClass GetDataAccessLayer(string typeName, string connectionString)
		{
			Type type = typeof(DataAccessLayerFactory).Assembly.GetType(typeName ?? string.Empty, false);

			if (type == null || type.IsAbstract || !typeof(DataAccessLayerBaseClass).IsAssignableFrom(type))
				return null;

			try
			{
				return (DataAccessLayerBaseClass)Activator.CreateInstance(type, connectionString);
			}
			catch (TargetInvocationException ex) when (ex.InnerException != null)
			{
				ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}
	}
}
