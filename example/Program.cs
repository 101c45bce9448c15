using System;
using System.Data;
using System.IO;
using System.Linq;
using TreeMapDemo;

// Prints the Data folder found from FOLDER (or this program's own folder), then each CSV file in it.
String dataFolder = Utils.FindDataFolder(args.Length > 0 ? args[0] : AppContext.BaseDirectory);
Console.WriteLine(dataFolder);
foreach (String file in Directory.GetFiles(dataFolder, "*.csv"))
{
  DataTable table = Utils.ReadCSVData(file);
  Console.WriteLine(Path.GetFileName(file));
  Console.WriteLine(String.Join(",", table.Columns.Cast<DataColumn>()));
  foreach (DataRow row in table.Rows)
  {
    Console.WriteLine(String.Join(",", row.ItemArray));
  }
}
