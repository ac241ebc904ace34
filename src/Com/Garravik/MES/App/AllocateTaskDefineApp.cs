/*
 * Reads factories, parts and transfer-order rows as DataTables through the base class's remoting
 * proxy, and disables one transfer-order detail line with a transactional update. The constructor
 * sets TABLE_NAME and PK_NAME on the base class, while the methods here build their own SQL
 * against fixed table names.
 */
namespace Com.Garravik.MES.App
{
    public class AllocateTaskDefineApp : ApServerProvider.BaseApp
    {
        #region 构造函数
        public AllocateTaskDefineApp(ApServerProvider.RemotingProxy remotingProxy)
            : base(remotingProxy)
        {
            this.TABLE_NAME = "g_allocate_demand_listMain";
            this.PK_NAME = "ruid";
        }
        #endregion

        #region 获取所有工厂
        /// <summary>
        /// 获取所有工厂
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetAllFactory()
        {
            string sql = "select factory_id,factory_name from sys_factory order by factory_id";
            return _remotingProxy.GetDataTable(sql);
        }
        #endregion
        #region 获取所有零件
        /// <summary>
        /// 获取所有零件
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetAllPart()
        {
            string sql = "select part_id,part_no,part_spec from sys_part order by part_id";
            return _remotingProxy.GetDataTable(sql);
        }
        #endregion
        #region 获取调拨单数据
        /// <summary>
        /// 获取调拨单数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetTask(string strWhere)
        {
            // strWhere goes right after the join condition, so it must begin with a connector such
            // as " and t.order_no = 'X'"; the enabled filter follows it. diffCount is total minus
            // allocated, so 100 total with 40 allocated gives 60. stockCount sums enabled stock
            // outside locate_id 0, and isnull turns a part with no stock rows into 0 instead of
            // NULL.
            string sql = "select t.order_no,a.part_id,(select part_no from sys_part as sp where sp.part_id = a.part_id) as partNo,"
                       + "a.total_qty,a.totalBox_qty,a.AllocBox_qty,a.ShipBox_qty,a.ReceiveBox_qty,a.Alloc_qty,a.Ship_qty,a.Receive_qty,"
                       + "a.default_box_qty,(a.total_qty - a.Alloc_qty) as diffCount,a.Real_qty,t.create_ymd,t.create_hms, "
                       + "(select factory_name from sys_factory as f where f.factory_id = t.factory_id_from ) as factoryName, "
                       + "(select part_spec from sys_part as p where p.part_id = a.part_id) as partNote, "
                       + "isnull((select sum(qty) from sys_stock as s where s.part_id = a.part_id and enabled='Y' and locate_id <>0),0) as stockCount "
                       + "from g_allocate_task_listMain as t,g_allocate_task_listDetail as a where t.order_no = a.order_no "
                       + strWhere + " and a.enabled = 'Y'";
            return _remotingProxy.GetDataTable(sql);
        }
        #endregion

        #region 标记调拨单为作废
        /// <summary>
        /// 标记调拨单为作废，其中调拨单已经分配的任务就不删除
        /// </summary>
        /// <param name="order"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public bool CloseTask(string order, string part)
        {
            // Null becomes an empty string, and each single quote is doubled so the value stays
            // inside its SQL string literal; O'Ring becomes O''Ring.
            string safeOrder = (order ?? string.Empty).Replace("'", "''");
            string safePart = (part ?? string.Empty).Replace("'", "''");
            string sql = "update g_allocate_task_listDetail set enabled = 'N' where order_no = '" + safeOrder
                + "' and part_id = '" + safePart + "'";
            // ExecuteSqlTransaction takes a list of statements, so the single update is wrapped in
            // one, and its bool result is returned as is.
            System.Collections.ArrayList sqlList = new System.Collections.ArrayList();
            sqlList.Add(sql);

            return _remotingProxy.ExecuteSqlTransaction(sqlList);
        }
        #endregion
    }
}
