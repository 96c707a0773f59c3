/*
 * Holds SQL Server login settings in static fields set through write-only properties, and builds a
 * new SqlConnection from them on each GetConnection call, so every setting must be assigned before
 * the first use.
 */
using System.Data.SqlClient;


namespace com.pelnotia.Central.Server.DS.DB
{
	internal static class BLDBConnection
	{
        private static string dbserver;
        private static string dbdatabase;
        private static string dbuserid;
        private static string dbpassword;

        static BLDBConnection()
		{
        }

        public static SqlConnection GetConnection()
        {
            // Fields that were never set are null and format as empty parts of the connection
            // string.
            return GetConnection(dbserver, dbdatabase, dbuserid, dbpassword);
        }

		private static SqlConnection GetConnection(string server, string database, string userid, string password)
		{
			return new SqlConnection(GetConnectString(server, database, userid, password));
		}

		private static string GetConnectString(string server, string database, string userid, string password)
		{
            // E.g. "s", "db", "u", "p" give "Data Source=s;Database=db;UID=u;PWD=p;Integrated
            // Security=false", which uses SQL authentication.
            return string.Format("Data Source={0};Database={1};UID={2};PWD={3};Integrated Security=false", server, database, userid, password);
		}

        public static string DbServer
		{
			set
			{
				dbserver = value;
			}
		}

		public static string DbDatabase
		{
			set
			{
				dbdatabase = value;
			}
		}
		
		public static string DbUserid
		{
			set
			{
				dbuserid = value;
			}
		}

		public static string DbPassword
		{
			set
			{
				dbpassword = value;
			}
		}
	}
}
