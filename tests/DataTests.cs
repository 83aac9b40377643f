using System;
using System.IO;
using App.Core;
using App.Data;
using Xunit;

public class DataTests
{
    static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "app-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void PlainSqlReachesTheDatabaseFileAndComesBackAsRows()
    {
        string file = Path.Combine(NewFolder(), "jobs.db");
        var runner = new QueryRunner2(new TextValue("Data Source=" + file));
        runner.ExecuteNonQuery(new TextValue("CREATE TABLE jobs(id INTEGER PRIMARY KEY, name TEXT, size INTEGER)"));
        runner.ExecuteNonQuery(new TextValue("INSERT INTO jobs(name, size) VALUES('a.iso', 4096), ('b.zip', NULL)"));
        Assert.Equal(2, runner.Connection.ExecuteScalarLong());

        ResultSet rows = runner.ExecuteForEach<object>(new TextValue("SELECT name, size, id FROM jobs ORDER BY id"), null);
        Assert.Equal(2, rows.RowCount());
        Assert.Equal("a.iso", (string)rows.GetValue(0));
        Assert.Equal(4096, rows.GetInt32(1));
        rows.MoveNext();
        // A NULL column reads as 0 and as no text.
        Assert.Equal(0, rows.GetInt64(1));
        Assert.Null(rows.GetValue(1));
        Assert.Equal("2", (string)rows.GetValue(2));
        rows.MoveNext();
        Assert.True(rows.IsPastEnd());
        // A value for a ? placeholder is bound, quote and all.
        runner.ExecuteNonQuery(new TextValue("UPDATE jobs SET name = 'it''s.txt' WHERE id = 2"));
        rows = runner.ExecuteForEach<object>(new TextValue("SELECT id FROM jobs WHERE name = ?"), new[] { new TextValue("it's.txt") });
        Assert.Equal(1, rows.RowCount());
        Assert.Equal(2, rows.GetInt32(0));
        rows.Close();
        runner.Disconnect();
        Assert.Equal(System.Data.ConnectionState.Closed, runner.Connection.Native.State);
        Assert.True(File.Exists(file));
    }

    [Fact]
    public void TheVersionedFileLivesInTheProgramFolderAndAFailedVersionWriteIsReported()
    {
        Assert.Equal(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location), Driver.d);
        var runner = new QueryRunner2(new TextValue("Data Source=" + Path.Combine(NewFolder(), "v.db")));
        runner.Disconnect();
        Assert.ThrowsAny<Exception>(() => new QueryRunner(runner.Connection, new TextValue("v"), null, 3).Execute(runner, 3));
    }

    [Fact]
    public void IntegerReadsFollowTheStoredType()
    {
        var runner = new QueryRunner2(new TextValue("Data Source=" + Path.Combine(NewFolder(), "t.db")));
        ResultSet rows = runner.ExecuteForEach<object>(new TextValue("SELECT '42', 7, 3.5"), null);
        Assert.Equal(42, rows.GetInt32(0));
        Assert.Equal(7L, rows.GetInt64(1));
        Assert.Equal(0, rows.GetInt32(2));
        Assert.Null(rows.GetValue(2));
        rows.Reset();
        Assert.False(rows.IsPastEnd());
    }
}
