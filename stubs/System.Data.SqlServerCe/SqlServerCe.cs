// STAND-IN for System.Data.SqlServerCe (SQL Server CE 2.0), which no registry serves and which
// runs only on Windows. Only the members Personal Touch calls are here; the database work is
// handed on to SQLite through Mono.Data.Sqlite. SqlCeReplication and SqlCeRemoteDataAccess stand
// in for the SQL Server publisher behind its web server: its databases are SQLite files named
// <database>.sdf in the folder that the PTOUCH_SERVER environment variable names.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeConnection
	{
		private string m_File;
		internal SqliteConnection Inner;

		public SqlCeConnection(string connectionString)
		{
			m_File = FileOf(connectionString, "Data Source");
		}

		//"\PTouch.sdf" names the device's root: here, the working directory.
		internal static string FileOf(string connectionString, string key)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			return Convert.ToString(builder[key]).TrimStart('\\');
		}

		//As on the device, a database that does not exist is not created by opening it.
		public void Open()
		{
			Inner = new SqliteConnection("Data Source=" + m_File + ";FailIfMissing=True");
			Inner.Open();
		}

		public void Close()
		{
			if (Inner != null)
			{
				Inner.Close();
			}
		}

		public SqlCeCommand CreateCommand()
		{
			SqlCeCommand cmd = new SqlCeCommand();
			cmd.Connection = this;
			return cmd;
		}
	}

	public class SqlCeEngine
	{
		private string m_File;

		public SqlCeEngine(string connectionString)
		{
			m_File = SqlCeConnection.FileOf(connectionString, "Data Source");
		}

		/// <summary>
		/// In this stub an existing file is replaced by an empty one, whereas SQL Server CE's
		/// CreateDatabase throws when the file already exists.
		/// </summary>
		public void CreateDatabase()
		{
			SqliteConnection.CreateFile(m_File);
		}
	}

	public class SqlCeParameter
	{
		public string ParameterName;
		public object Value;
		public int Size;

		/// <summary>
		/// The type argument is ignored in this stub; the public constructor stores it as the
		/// parameter's SqlDbType.
		/// </summary>
		public SqlCeParameter(string name, SqlDbType type)
		{
			ParameterName = name;
		}

		public SqlCeParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		//A Size cuts longer strings; no value is NULL.
		internal object Bound
		{
			get
			{
				string text = Value as string;
				if (text != null && Size > 0 && text.Length > Size)
				{
					return text.Substring(0, Size);
				}
				return Value ?? DBNull.Value;
			}
		}
	}

	public class SqlCeParameterCollection : CollectionBase
	{
		public SqlCeParameter Add(SqlCeParameter parameter)
		{
			List.Add(parameter);
			return parameter;
		}

		public SqlCeParameter this[string name]
		{
			get
			{
				foreach (SqlCeParameter p in List)
				{
					if (p.ParameterName == name)
					{
						return p;
					}
				}
				throw new IndexOutOfRangeException(name);
			}
		}
	}

	public class SqlCeCommand
	{
		public SqlCeConnection Connection;
		public string CommandText;
		private SqlCeParameterCollection m_Parameters = new SqlCeParameterCollection();

		public SqlCeParameterCollection Parameters
		{
			get { return m_Parameters; }
		}

		public void Prepare()
		{
		}

		//The ? placeholders take the parameters in the order they were added;
		//T-SQL's "DELETE tblX WHERE" becomes "DELETE FROM tblX WHERE".
		internal SqliteCommand Build()
		{
			string text = Regex.Replace(CommandText, @"^\s*DELETE\s+(?!FROM\b)", "DELETE FROM ", RegexOptions.IgnoreCase);
			SqliteCommand cmd = new SqliteCommand(text, Connection.Inner);
			foreach (SqlCeParameter p in m_Parameters)
			{
				cmd.Parameters.Add(new SqliteParameter { Value = p.Bound });
			}
			return cmd;
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Build())
			{
				return cmd.ExecuteNonQuery();
			}
		}

		public SqlCeDataReader ExecuteReader()
		{
			return new SqlCeDataReader(Build().ExecuteReader());
		}

		/// <summary>
		/// Empty in this stub, whereas the public SqlCeCommand releases its resources on Dispose.
		/// </summary>
		public void Dispose()
		{
		}
	}

	public class SqlCeDataReader
	{
		private DbDataReader m_Reader;

		internal SqlCeDataReader(DbDataReader reader)
		{
			m_Reader = reader;
		}

		public bool Read()
		{
			return m_Reader.Read();
		}

		public string GetString(int i)
		{
			return m_Reader.GetString(i);
		}

		public int GetInt32(int i)
		{
			return m_Reader.GetInt32(i);
		}

		public void Dispose()
		{
			m_Reader.Dispose();
		}
	}

	public class SqlCeDataAdapter
	{
		public SqlCeCommand SelectCommand;

		public int Fill(DataSet dataSet, string srcTable)
		{
			using (SqliteDataAdapter adapter = new SqliteDataAdapter(SelectCommand.Build()))
			{
				return adapter.Fill(dataSet, srcTable);
			}
		}
	}

	public class SqlCeException : Exception
	{
		public SqlCeException(string message) : base(message)
		{
		}
	}

	public enum AddOption
	{
		ExistingDatabase,
		CreateDatabase
	}

	public enum RdaTrackOption
	{
		TrackingOff,
		TrackingOn
	}

	//STAND-IN for the publisher's side: the folder that PTOUCH_SERVER names holds its databases.
	internal static class Server
	{
		//Opens the server's database, which must exist, with the local one attached as loc.
		internal static SqliteConnection Open(string database, string localConnectionString)
		{
			string folder = Environment.GetEnvironmentVariable("PTOUCH_SERVER");
			if (String.IsNullOrEmpty(folder))
			{
				throw new InvalidOperationException("The server can't be reached: PTOUCH_SERVER is not set.");
			}
			SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(folder, database + ".sdf") + ";FailIfMissing=True");
			conn.Open();
			string local = SqlCeConnection.FileOf(localConnectionString, "Data Source");
			Run(conn, "ATTACH DATABASE '" + local.Replace("'", "''") + "' AS loc");
			return conn;
		}

		internal static DataTable Query(SqliteConnection conn, string sql)
		{
			DataTable table = new DataTable();
			using (SqliteDataAdapter adapter = new SqliteDataAdapter(sql, conn))
			{
				adapter.Fill(table);
			}
			return table;
		}

		internal static void Run(SqliteConnection conn, string sql)
		{
			using (SqliteCommand cmd = new SqliteCommand(sql, conn))
			{
				cmd.ExecuteNonQuery();
			}
		}
	}

	//STAND-IN for merge replication with the SQL Server publisher.
	public class SqlCeReplication
	{
		public string InternetUrl;
		public string Publisher;
		public string PublisherDatabase;
		public string PublisherLogin;
		public string PublisherPassword;
		public string Publication;
		public string SubscriberConnectionString;
		public string Subscriber;

		//The subscription is kept in the subscriber's database, which takes only one.
		public void AddSubscription(AddOption option)
		{
			Server.Open(PublisherDatabase, SubscriberConnectionString).Close();
			if (option == AddOption.CreateDatabase)
			{
				new SqlCeEngine(SubscriberConnectionString).CreateDatabase();
			}
			SqlCeConnection local = new SqlCeConnection(SubscriberConnectionString);
			local.Open();
			try
			{
				Server.Run(local.Inner, "CREATE TABLE __sysSubscription (Publication NText)");
			}
			catch (SqliteException)
			{
				throw new SqlCeException("A subscription already exists in the database.");
			}
			finally
			{
				local.Close();
			}
		}

		public void Dispose()
		{
		}

		//Creates in the subscriber each of the publisher's tables that it lacks, then copies the
		//rows that one side lacks to the other, rows told apart by all their values.
		public void Synchronize()
		{
			using (SqliteConnection conn = Server.Open(PublisherDatabase, SubscriberConnectionString))
			{
				foreach (DataRow row in Server.Query(conn, "SELECT name, sql FROM main.sqlite_master WHERE type = 'table'").Rows)
				{
					string name = row["name"].ToString();
					Server.Run(conn, Regex.Replace(row["sql"].ToString(), @"^CREATE TABLE\s+", "CREATE TABLE IF NOT EXISTS loc."));
					Server.Run(conn, "INSERT INTO loc." + name + " SELECT * FROM main." + name + " EXCEPT SELECT * FROM loc." + name);
					Server.Run(conn, "INSERT INTO main." + name + " SELECT * FROM loc." + name + " EXCEPT SELECT * FROM main." + name);
				}
			}
		}
	}

	//STAND-IN for Remote Data Access to the SQL Server behind the web server.
	public class SqlCeRemoteDataAccess
	{
		public string InternetLogin;
		public string InternetPassword;
		public string InternetUrl;
		public string LocalConnectionString;

		//Runs the SELECT on the server's database (the connection string's Initial Catalog) and
		//leaves its result in the local database as the table localTableName, in place of what was there.
		public void Pull(string localTableName, string sqlSelectString, string oleDBConnectionString, RdaTrackOption trackOption, string errorTable)
		{
			using (SqliteConnection conn = Server.Open(SqlCeConnection.FileOf(oleDBConnectionString, "Initial Catalog"), LocalConnectionString))
			{
				Server.Run(conn, "CREATE TABLE IF NOT EXISTS loc." + localTableName + " AS " + sqlSelectString);
				Server.Run(conn, "DELETE FROM loc." + localTableName);
				Server.Run(conn, "INSERT INTO loc." + localTableName + " " + sqlSelectString);
			}
		}
	}
}
