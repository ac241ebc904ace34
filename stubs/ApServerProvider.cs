// Stand-in for the AP server's framework (not served): runs the SQL on PostgreSQL through Npgsql.
namespace ApServerProvider
{
    public class BaseApp
    {
        protected string TABLE_NAME;
        protected string PK_NAME;
        protected RemotingProxy _remotingProxy;

        public BaseApp(RemotingProxy remotingProxy)
        {
            _remotingProxy = remotingProxy;
        }
    }

    public class RemotingProxy
    {
        private Npgsql.NpgsqlConnection _connection;

        public RemotingProxy(string connectionString)
        {
            _connection = new Npgsql.NpgsqlConnection(connectionString);
            _connection.Open();
        }

        public System.Data.DataTable GetDataTable(string sql)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Load(new Npgsql.NpgsqlCommand(sql, _connection).ExecuteReader());
            return table;
        }

        public bool ExecuteSqlTransaction(System.Collections.ArrayList sqlList)
        {
            Npgsql.NpgsqlTransaction transaction = _connection.BeginTransaction();
            try
            {
                foreach (string sql in sqlList)
                {
                    new Npgsql.NpgsqlCommand(sql, _connection, transaction).ExecuteNonQuery();
                }
                transaction.Commit();
                return true;
            }
            catch (Npgsql.NpgsqlException)
            {
                transaction.Rollback();
                return false;
            }
        }
    }
}
