// Command-line front end: connects through MES_DB, then either closes one task line and prints the
// result, or prints factories, parts or filtered tasks as tab-separated rows.
Com.Garravik.MES.App.AllocateTaskDefineApp app = new(new ApServerProvider.RemotingProxy(System.Environment.GetEnvironmentVariable("MES_DB")));
if (args[0] == "close")
{
    System.Console.WriteLine(app.CloseTask(args[1], args[2]));
    return;
}
System.Data.DataTable table = args[0] == "factories" ? app.GetAllFactory() : args[0] == "parts" ? app.GetAllPart() : app.GetTask(args.Length > 1 ? args[1] : "");
foreach (System.Data.DataRow row in table.Rows)
{
    System.Console.WriteLine(string.Join("\t", row.ItemArray));
}
