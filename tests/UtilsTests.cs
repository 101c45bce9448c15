/*
 * Tests Utils.FindDataFolder and Utils.ReadCSVData against real files under a temporary folder.
 * xUnit makes a new class instance per test, so each test gets its own temp root, and Dispose
 * deletes it recursively afterwards. Write and Folder build fixtures under that root and return
 * full paths for the calls.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace TreeMapDemo.Tests
{
  /// <summary>
  /// Calls Utils as a caller would, each test in a fresh temp folder of its own.
  /// </summary>
  public class UtilsTests : IDisposable
  {
    readonly String root = Directory.CreateTempSubdirectory().FullName;

    public void Dispose()
    {
      Directory.Delete(root, true);
    }

    String Write(String relativePath, String text)
    {
      String path = Path.Combine(root, relativePath);
      // Creates missing parent folders so nested fixtures such as Data/config.xml can be written.
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      File.WriteAllText(path, text);
      return path;
    }

    String Folder(String relativePath)
    {
      return Directory.CreateDirectory(Path.Combine(root, relativePath)).FullName;
    }

    [Fact]
    public void FindDataFolderFindsDataAboveTheApplicationFolder()
    {
      Write("Data/config.xml", "");
      Assert.Equal(Path.Combine(root, "Data"), Utils.FindDataFolder(Folder("app/bin/Debug")));
    }

    [Fact]
    public void FindDataFolderSkipsDataWithoutConfigAndThrowsOutOfReach()
    {
      Folder("Data");
      Write("Demos/Data/config.xml", "");
      // The root's Data folder has no config.xml and is not accepted; Demos/Data, which has one,
      // is returned instead.
      Assert.Equal(Path.Combine(root, "Demos", "Data"), Utils.FindDataFolder(Folder("app")));

      Write("far/Data/config.xml", "");
      // far sits seven levels above the start folder, so far/Data is not found and a plain
      // Exception is thrown.
      Exception e = Assert.Throws<Exception>(() => Utils.FindDataFolder(Folder("far/1/2/3/4/5/6")));
      Assert.Equal("Could not locate the Data folder.", e.Message);
    }

    [Fact]
    public void ReadCSVDataNamesColumnsFromTheHeader()
    {
      DataTable table = Utils.ReadCSVData(Write("sizes.csv", "Name,Size\na,1\nb,2\n"));
      Assert.Equal(new[] { "Name", "Size" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
      Assert.Equal(2, table.Rows.Count);
      Assert.Equal(new object[] { "a", "1" }, table.Rows[0].ItemArray);
      Assert.Equal(new object[] { "b", "2" }, table.Rows[1].ItemArray);
    }

    [Fact]
    public void ReadCSVDataThrowsOnAShortRow()
    {
      // A row with fewer fields than the header throws.
      Assert.Throws<IndexOutOfRangeException>(() => Utils.ReadCSVData(Write("short.csv", "Name,Size\na\n")));
    }
  }
}
