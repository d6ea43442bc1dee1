// Stand-in for the Jet (Microsoft.Jet.OLEDB.4.0) access layer of the maker's DataAccessLayer11
// library. Neither Jet nor OleDb runs here, so it hands on to SQLite through Mono.Data.Sqlite
// (Debian package libmono-sqlite4.0-cil) on the file that the Jet connection string names by
// "Data Source=". It keeps what the callers rely on from Jet: parameters bound by position (their
// names are labels only), "Select @@identity" giving the id of the last row this layer inserted,
// date values compared as dates, and one connection through a transaction.
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using OleDbParameter = Evnevia.DbDataService.OleDbParameter;

namespace DataAccessLayer11
{
	public class OleDbDataAccessLayer : DataAccessLayerBaseClass
	{
		/// <summary>How dates are stored: sortable text, to the second as Jet keeps them.</summary>
		private const string SqliteDateFormat = "yyyy-MM-dd HH:mm:ss";

		private static readonly Regex IdentityQuery = new Regex(@"^\s*select\s+@@identity\s*;?\s*$", RegexOptions.IgnoreCase);

		private readonly string sqliteConnectionString;
		private readonly object syncRoot = new object();
		private SqliteConnection transactionConnection;
		private SqliteTransaction transaction;
		private int transactionThreadId;
		private long lastIdentity;

		public OleDbDataAccessLayer(string connectionString)
		{
			DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
			jet.ConnectionString = connectionString;

			object dataSource;
			if (!jet.TryGetValue("Data Source", out dataSource) || string.IsNullOrEmpty(Convert.ToString(dataSource)))
				throw new ArgumentException("The connection string names no Data Source.", "connectionString");

			SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
			sqlite.DataSource = Convert.ToString(dataSource);
			sqlite.Version = 3;
			// A missing database file is an error, as with Jet; SQLite would make an empty one.
			sqlite["FailIfMissing"] = true;
			sqlite["Default Timeout"] = 30;
			sqliteConnectionString = sqlite.ConnectionString;

			// Opened once, so that a database that can't be reached is reported when the layer is made.
			using (SqliteConnection connection = OpenConnection())
			using (SqliteCommand command = connection.CreateCommand())
			{
				command.CommandText = "SELECT count(*) FROM sqlite_master";
				command.ExecuteScalar();
			}
		}

		public override DataSet ExecuteDataSet(string commandText, CommandType commandType, OleDbParameter[] parameters, string[] tableNames)
		{
			SqliteConnection connection = AcquireConnection();
			try
			{
				using (SqliteCommand command = CreateCommand(connection, commandText, commandType, parameters))
				using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
				{
					if (tableNames != null)
						for (int i = 0; i < tableNames.Length; i++)
							adapter.TableMappings.Add(i == 0 ? "Table" : "Table" + i, tableNames[i]);

					DataSet ds = new DataSet();
					adapter.Fill(ds);
					return ds;
				}
			}
			finally
			{
				ReleaseConnection(connection);
			}
		}

		public override int ExecuteQuery(string commandText, CommandType commandType, OleDbParameter[] parameters)
		{
			SqliteConnection connection = AcquireConnection();
			try
			{
				using (SqliteCommand command = CreateCommand(connection, commandText, commandType, parameters))
				{
					int rows = command.ExecuteNonQuery();

					using (SqliteCommand identity = connection.CreateCommand())
					{
						identity.CommandText = "SELECT last_insert_rowid()";
						Interlocked.Exchange(ref lastIdentity, Convert.ToInt64(identity.ExecuteScalar()));
					}
					return rows;
				}
			}
			finally
			{
				ReleaseConnection(connection);
			}
		}

		public override object ExecuteScalar(string commandText, CommandType commandType)
		{
			// Jet's @@identity: the id of the last row inserted through this layer.
			if (commandText != null && IdentityQuery.IsMatch(commandText))
				return Interlocked.Read(ref lastIdentity);

			SqliteConnection connection = AcquireConnection();
			try
			{
				using (SqliteCommand command = CreateCommand(connection, commandText, commandType, null))
					return command.ExecuteScalar();
			}
			finally
			{
				ReleaseConnection(connection);
			}
		}

		public override void BeginTransaction()
		{
			lock (syncRoot)
			{
				if (transaction != null)
					throw new InvalidOperationException("A transaction is already open on this access layer.");

				transactionConnection = OpenConnection();
				transaction = transactionConnection.BeginTransaction();
				transactionThreadId = Thread.CurrentThread.ManagedThreadId;
			}
		}

		public override void CommitTransaction()
		{
			EndTransaction(true);
		}

		public override void RollbackTransaction()
		{
			EndTransaction(false);
		}

		private void EndTransaction(bool commit)
		{
			lock (syncRoot)
			{
				if (transaction == null)
					throw new InvalidOperationException("No transaction is open on this access layer.");

				try
				{
					if (commit)
						transaction.Commit();
					else
						transaction.Rollback();
				}
				finally
				{
					transaction.Dispose();
					transactionConnection.Dispose();
					transaction = null;
					transactionConnection = null;
				}
			}
		}

		private SqliteConnection OpenConnection()
		{
			SqliteConnection connection = new SqliteConnection(sqliteConnectionString);
			connection.Open();
			return connection;
		}

		/// <summary>The transaction's connection for the thread that began it, else a new one.</summary>
		private SqliteConnection AcquireConnection()
		{
			lock (syncRoot)
			{
				if (transaction != null && transactionThreadId == Thread.CurrentThread.ManagedThreadId)
					return transactionConnection;
			}
			return OpenConnection();
		}

		private void ReleaseConnection(SqliteConnection connection)
		{
			lock (syncRoot)
			{
				if (connection == transactionConnection)
					return;
			}
			connection.Dispose();
		}

		private SqliteCommand CreateCommand(SqliteConnection connection, string commandText, CommandType commandType, OleDbParameter[] parameters)
		{
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = ToPositionalSql(commandText);
			command.CommandType = commandType;

			lock (syncRoot)
			{
				if (connection == transactionConnection)
					command.Transaction = transaction;
			}

			if (parameters != null)
				foreach (OleDbParameter parameter in parameters)
					command.Parameters.Add(ToSqliteParameter(parameter));

			return command;
		}

		/// <summary>
		/// Turns each named marker (@Name) outside quotes and comments into a "?" bound by position,
		/// as Jet binds its parameters.
		/// </summary>
		private static string ToPositionalSql(string sql)
		{
			if (string.IsNullOrEmpty(sql))
				return sql;

			StringBuilder result = new StringBuilder(sql.Length);
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'' || c == '"')
				{
					int end = sql.IndexOf(c, i + 1);
					end = end < 0 ? sql.Length : end + 1;
					result.Append(sql, i, end - i);
					i = end;
				}
				else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
				{
					int end = sql.IndexOf('\n', i);
					end = end < 0 ? sql.Length : end;
					result.Append(sql, i, end - i);
					i = end;
				}
				else if (c == '@' && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_'))
				{
					i++;
					while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_'))
						i++;
					result.Append('?');
				}
				else
				{
					result.Append(c);
					i++;
				}
			}
			return result.ToString();
		}

		private static SqliteParameter ToSqliteParameter(OleDbParameter parameter)
		{
			SqliteParameter result = new SqliteParameter();
			object value = parameter.Value;

			if (value == null || value == DBNull.Value)
			{
				result.Value = DBNull.Value;
				return result;
			}

			switch (parameter.OleDbType)
			{
				case OleDbType.Date:
				case OleDbType.DBDate:
				case OleDbType.DBTimeStamp:
					// Jet takes a date as a DateTime or as its text; stored as sortable text here.
					DateTime date = value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
					result.DbType = DbType.String;
					result.Value = date.ToString(SqliteDateFormat, CultureInfo.InvariantCulture);
					break;
				case OleDbType.Boolean:
					result.DbType = DbType.Boolean;
					result.Value = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
					break;
				case OleDbType.TinyInt:
				case OleDbType.SmallInt:
				case OleDbType.Integer:
				case OleDbType.BigInt:
				case OleDbType.UnsignedTinyInt:
				case OleDbType.UnsignedSmallInt:
				case OleDbType.UnsignedInt:
					result.DbType = DbType.Int64;
					result.Value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
					break;
				case OleDbType.Char:
				case OleDbType.VarChar:
				case OleDbType.LongVarChar:
				case OleDbType.WChar:
				case OleDbType.VarWChar:
				case OleDbType.LongVarWChar:
				case OleDbType.BSTR:
					string text = Convert.ToString(value, CultureInfo.InvariantCulture);
					// As OleDb does, a text value longer than the parameter's Size is cut to it.
					if (parameter.Size > 0 && text.Length > parameter.Size)
						text = text.Substring(0, parameter.Size);
					result.DbType = DbType.String;
					result.Value = text;
					break;
				default:
					result.Value = value;
					break;
			}
			return result;
		}
	}
}
