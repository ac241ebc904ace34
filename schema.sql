create table sys_factory (factory_id int, factory_name text);
create table sys_part (part_id text, part_no text, part_spec text);
create table sys_stock (part_id text, qty int, enabled text, locate_id int);
create table g_allocate_task_listMain (order_no text, factory_id_from int, create_ymd text, create_hms text);
create table g_allocate_task_listDetail (order_no text, part_id text, total_qty int, totalBox_qty int, AllocBox_qty int, ShipBox_qty int, ReceiveBox_qty int, Alloc_qty int, Ship_qty int, Receive_qty int, default_box_qty int, Real_qty int, enabled text);
create function isnull(numeric, numeric) returns numeric language sql as 'select coalesce($1, $2)';
