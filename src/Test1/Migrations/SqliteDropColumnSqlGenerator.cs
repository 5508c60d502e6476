using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;

namespace Test1.Migrations
{
    /// <summary>
    /// Update0607's Down drops a column with no model to rebuild the table from, which EF Core's
    /// SQLite generator refuses; SQLite drops a plain column itself.
    /// </summary>
    public class SqliteDropColumnSqlGenerator : SqliteMigrationsSqlGenerator
    {
        public SqliteDropColumnSqlGenerator(MigrationsSqlGeneratorDependencies dependencies, IRelationalAnnotationProvider migrationsAnnotations)
            : base(dependencies, migrationsAnnotations)
        {
        }

        protected override void Generate(DropColumnOperation operation, IModel model, MigrationCommandListBuilder builder, bool terminate = true)
        {
            var sql = Dependencies.SqlGenerationHelper;
            builder.Append("ALTER TABLE ").Append(sql.DelimitIdentifier(operation.Table))
                .Append(" DROP COLUMN ").Append(sql.DelimitIdentifier(operation.Name));
            if (terminate)
            {
                builder.AppendLine(sql.StatementTerminator);
                EndStatement(builder);
            }
        }
    }
}
