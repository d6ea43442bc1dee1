// Stand-in for the base class of the maker's DataAccessLayer11 library: the calls the logger data
// services make on their database (data sets, statements, scalars, one transaction at a time).
using System;
using System.Data;
using Evnevia.DbDataService;

namespace DataAccessLayer11
{
	public abstract class DataAccessLayerBaseClass
	{
		/// <summary>Runs a query into a data set whose first table is named tableName.</summary>
		public DataSet ExecuteDataSet(string commandText, CommandType commandType, OleDbParameter[] parameters, string tableName)
		{
			return ExecuteDataSet(commandText, commandType, parameters, new string[] { tableName });
		}

		/// <summary>Runs a query into a data set whose result tables are named in order by tableNames.</summary>
		public abstract DataSet ExecuteDataSet(string commandText, CommandType commandType, OleDbParameter[] parameters, string[] tableNames);

		/// <summary>Runs a statement; returns the number of rows it changed.</summary>
		public int ExecuteQuery(string commandText, CommandType commandType)
		{
			return ExecuteQuery(commandText, commandType, null);
		}

		/// <summary>Runs a statement with parameters; returns the number of rows it changed.</summary>
		public abstract int ExecuteQuery(string commandText, CommandType commandType, OleDbParameter[] parameters);

		/// <summary>Returns the first column of the first row of a query.</summary>
		public abstract object ExecuteScalar(string commandText, CommandType commandType);

		/// <summary>Starts a transaction: the calls of this thread share one connection until it ends.</summary>
		public abstract void BeginTransaction();

		public abstract void CommitTransaction();

		public abstract void RollbackTransaction();
	}
}
