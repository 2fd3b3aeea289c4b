using System;
using System.Data;
using Mono.Data.Sqlite;

namespace MillingAdvisor
{
	/// <summary>
	/// Runs queries against one SQLite file, named relative to the working directory.
	/// </summary>
	public class SQLiteDatabase
	{
		private String m_connectionString;

		public SQLiteDatabase(String fileName)
		{
			m_connectionString = "Data Source=" + fileName;
		}

		/// <summary>
		/// Runs the query and returns every row it gives; REAL columns come back as Double.
		/// </summary>
		public DataTable GetDataTable(String sql)
		{
			DataTable table = new DataTable();
			using (SqliteConnection connection = new SqliteConnection(m_connectionString))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand(sql, connection))
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					table.Load(reader);
				}
			}
			return table;
		}
	}
}
