/*
 * Finds the demo's data folder by climbing parent directories, and loads comma-separated text into
 * a DataTable whose columns come from the first line.
 */
using System;
using System.Data;
using System.CodeDom.Compiler;
using System.IO;


namespace TreeMapDemo
{
  public static class Utils
  {
    public static String FindDataFolder(String ApplicationFolder)
    {
      String dataFolderName = string.Empty;
      String searchFolder = ApplicationFolder;
      // Checks the start folder and up to five ancestors, accepting a Data folder only if it holds
      // config.xml.
      for (int pass = 0; pass < 6; pass++)
      {
        String candidate = Path.Combine(searchFolder, "Data");
        if (Directory.Exists(candidate))
        {
          String fullPath = Path.GetFullPath(candidate);
          if (File.Exists(Path.Combine(fullPath, "config.xml")))
          {
            dataFolderName = fullPath;
            break;
          }
        }
        searchFolder = Path.Combine(searchFolder, "..");
      }
      // Runs only when the first climb found nothing, repeating it under Demos/Data.
      if (dataFolderName == "")
      {
        searchFolder = ApplicationFolder;
        for (int pass = 0; pass < 6; pass++)
        {
          String candidate = Path.Combine(searchFolder, "Demos", "Data");
          if (Directory.Exists(candidate))
          {
            String fullPath = Path.GetFullPath(candidate);
            if (File.Exists(Path.Combine(fullPath, "config.xml")))
            {
              dataFolderName = fullPath;
              break;
            }
          }
          searchFolder = Path.Combine(searchFolder, "..");
        }
      }

      if (dataFolderName == "")
        throw new Exception("Could not locate the Data folder.");

      return dataFolderName;
    }
    public static DataTable ReadCSVData(string fileName)
    {
      DataTable d = new DataTable();
      using (StreamReader reader = new StreamReader(fileName))
      {
        // Header names become the columns, added without a type, so every cell holds the raw
        // string.
        string[] headers = reader.ReadLine().Split(',');
        foreach (string header in headers)
        {
          d.Columns.Add(header);
        }

        while (!reader.EndOfStream)
        {
          string[] fields = reader.ReadLine().Split(',');
          DataRow dr = d.NewRow();
          // Copies only as many fields as there are headers, so extra fields are dropped and a
          // shorter line throws IndexOutOfRangeException.
          for (int i = 0; i < headers.Length; i++)
          {
            dr[i] = fields[i];
          }
          d.Rows.Add(dr);
        }
      }
      return d;
    }
  }
}
