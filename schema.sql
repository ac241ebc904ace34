create table sys_factory (factory_id int, factory_name text);
create table sys_part (part_id text, part_no text, part_spec text);
create table sys_stock (part_id text, qty numeric, enabled text, locate_id int);
create table g_allocate_task_listMain (order_no text, factory_id_from int, create_ymd text, create_hms text);
create table g_allocate_task_listDetail (order_no text, part_id text, total_qty numeric, totalBox_qty numeric, AllocBox_qty numeric, ShipBox_qty numeric, ReceiveBox_qty numeric, Alloc_qty numeric, Ship_qty numeric, Receive_qty numeric, default_box_qty numeric, Real_qty numeric, enabled text);
create function isnull(numeric, numeric) returns numeric language sql as 'select coalesce($1, $2)';
