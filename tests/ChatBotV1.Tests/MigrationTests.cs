/*
 * Builds a database shaped like an older schema, with two hand-made tables and one synonym row. It
 * then migrates it up to the latest migration and back down to empty, reading table names and the
 * HashTagId column count through raw SQL after each step.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Test1.Models;
using Xunit;

namespace ChatBotV1.Tests;

public class MigrationTests
{
    [Fact]
    public void Update0607_goes_up_and_back_down()
    {
        var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "old.db");
        using (var connection = new SqliteConnection($"Data Source={file}"))
        {
            connection.Open();
            new SqliteCommand("CREATE TABLE SynonymParents (Id INTEGER PRIMARY KEY, MasterSynonym TEXT); INSERT INTO SynonymParents VALUES (1, 'estatus');" +
                "CREATE TABLE VariableActions (Id INTEGER PRIMARY KEY, Variable TEXT);", connection).ExecuteNonQuery();
        }
        using var db = new AppDbContext(new DbContextOptionsBuilder<AppDbContext>().UseSqlite($"Data Source={file}").Options);
        // A raw query for a scalar type must name its column Value, which is why both queries
        // alias it.
        string[] Tables() => db.Database.SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE type = 'table'").ToArray();
        int HashTagIds() => db.Database.SqlQueryRaw<int>("SELECT COUNT(*) AS Value FROM pragma_table_info('SynonymParents') WHERE name = 'HashTagId'").Single();

        db.Database.Migrate();
        Assert.Contains("Behaviors", Tables());
        Assert.Contains("OriginalFrases", Tables());
        Assert.Equal(1, HashTagIds());
        // A Behaviors row is inserted first, so the down migration has to drop a table that holds
        // data.
        db.Database.ExecuteSqlRaw("INSERT INTO Behaviors (Type, KeyWordId, TimeStamp) VALUES (0, NULL, '2026-01-01')");

        // Migrating to "0" reverts every migration. The hand-made SynonymParents table and its row
        // must survive while the HashTagId column is dropped through the plain drop-column SQL.
        db.GetService<IMigrator>().Migrate("0");
        Assert.DoesNotContain("Behaviors", Tables());
        Assert.DoesNotContain("TeachersReports", Tables());
        Assert.Equal(0, HashTagIds());
        Assert.Equal("estatus", db.Database.SqlQueryRaw<string>("SELECT MasterSynonym AS Value FROM SynonymParents").Single());
    }
}
