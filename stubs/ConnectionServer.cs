// Stand-in for the maker's Connection server library (Calranex.Unity.Connection): only the members
// the program calls. The server's directory database is the local PostgreSQL one that
// start-db.sh loads, reached over ODBC.
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;

namespace Calranex.Unity.Connection
{
    public enum SearchObjectType
    {
        Cos,
        DistributionList,
        Switch
    }

    /// <summary>
    /// The outcome of a query: Successful, or the error in ErrorDetails.
    /// </summary>
    public class DbFetchResult
    {
        public bool Successful { get; set; }
        public string ErrorDetails { get; set; } = string.Empty;
    }

    /// <summary>
    /// A login to one server's directory database. The constructor opens the database once, so a
    /// wrong server, login or password fails at once.
    /// </summary>
    public class ConnectionServer
    {
        public string DatabaseServerName { get; }
        public ConnectionOdbcDatabaseFunctions DatabaseFunctions { get; }

        public ConnectionServer(string pServerName, string pLogin, string pPassword)
        {
            DatabaseServerName = pServerName;
            DatabaseFunctions = new ConnectionOdbcDatabaseFunctions("Driver={PostgreSQL Unicode};Server=" + pServerName +
                ";Database=connectiondb;Uid=" + pLogin + ";Pwd=" + pPassword);
            DatabaseFunctions.OpenConnection().Dispose();
        }
    }

    public class ConnectionOdbcDatabaseFunctions
    {
        private readonly string _connectionString;

        public ConnectionOdbcDatabaseFunctions(string pConnectionString)
        {
            _connectionString = pConnectionString;
        }

        internal OdbcConnection OpenConnection()
        {
            var oConnection = new OdbcConnection(_connectionString);
            oConnection.Open();
            return oConnection;
        }

        /// <summary>
        /// Fills a new table from the query. On failure the table is empty, never null.
        /// </summary>
        public DbFetchResult FillDataTableBlocking(string pQuery, out DataTable pDataTable)
        {
            pDataTable = new DataTable();
            try
            {
                using (var oConnection = OpenConnection())
                using (var oAdapter = new OdbcDataAdapter(pQuery, oConnection))
                {
                    oAdapter.Fill(pDataTable);
                }
                return new DbFetchResult { Successful = true };
            }
            catch (Exception ex)
            {
                pDataTable = new DataTable();
                return new DbFetchResult { ErrorDetails = ex.Message };
            }
        }

        /// <summary>
        /// Opens a reader on the query; closing the reader closes its connection.
        /// </summary>
        public DbFetchResult FillDataReader(string pQuery, out OdbcDataReader pDataReader)
        {
            pDataReader = null;
            OdbcConnection oConnection = null;
            try
            {
                oConnection = OpenConnection();
                pDataReader = new OdbcCommand(pQuery, oConnection).ExecuteReader(CommandBehavior.CloseConnection);
                return new DbFetchResult { Successful = true };
            }
            catch (Exception ex)
            {
                oConnection?.Dispose();
                return new DbFetchResult { ErrorDetails = ex.Message };
            }
        }

        /// <summary>
        /// Finds the one user whose alias (ignoring case) or extension matches; an empty value
        /// matches nothing. pMatchCount is the number of users that match; only exactly one is a
        /// success, with its object id. The one caller passes pIgnoreAliasCase true, which this
        /// lookup always does, as the server's aliases do.
        /// </summary>
        public bool FindUserByAliasOrExtension(string pAlias, string pExtension, bool pIgnoreAliasCase,
            ref int pMatchCount, ref string pObjectId, ref string pFailureReason)
        {
            var oTable = new DataTable();
            using (var oConnection = OpenConnection())
            using (var oCommand = new OdbcCommand("SELECT ObjectId FROM vw_subscriber WHERE (? <> '' AND fn_tolower(Alias) = fn_tolower(?)) " +
                "OR (? <> '' AND DTMFAccessID = ?)", oConnection))
            {
                oCommand.Parameters.AddWithValue("alias", pAlias);
                oCommand.Parameters.AddWithValue("alias2", pAlias);
                oCommand.Parameters.AddWithValue("extension", pExtension);
                oCommand.Parameters.AddWithValue("extension2", pExtension);
                new OdbcDataAdapter(oCommand).Fill(oTable);
            }
            pMatchCount = oTable.Rows.Count;
            if (pMatchCount == 1)
            {
                pObjectId = oTable.Rows[0][0].ToString();
                return true;
            }
            pFailureReason = pMatchCount == 0 ? "No user matches alias=" + pAlias + ", extension=" + pExtension
                : pMatchCount + " users match alias=" + pAlias + ", extension=" + pExtension;
            return false;
        }

        public static bool IsValidExtension(string pExtension)
        {
            return !string.IsNullOrEmpty(pExtension) && pExtension.All(char.IsDigit);
        }
    }
}
