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
		/// Runs the query and returns every row it gives. Mono.Data.Sqlite gives Double for columns
		/// declared DOUBLE, and Single for those declared REAL, so Advisor.sql declares DOUBLE.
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
