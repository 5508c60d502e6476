using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Test1.Migrations
{
    /// <inheritdoc />
    public partial class Update0607 : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses this migration's Up, so each dropped table and the dropped column must
            // match what Up creates or adds. Otherwise rollback fails on a missing object or
            // leaves schema behind.
            migrationBuilder.DropTable(
                name: "Behaviors");

            migrationBuilder.DropTable(
                name: "ChatBotFrases");

            migrationBuilder.DropTable(
                name: "KeywordsChildChatBotPhrases");

            migrationBuilder.DropTable(
                name: "KeywordsChildUserPhrases");

            migrationBuilder.DropTable(
                name: "KeywordsParentMagicSecrets");

            migrationBuilder.DropTable(
                name: "MasterWords");

            migrationBuilder.DropTable(
                name: "OriginalFrases");

            migrationBuilder.DropTable(
                name: "ParentKeywords");

            migrationBuilder.DropTable(
                name: "PhoneModels");

            migrationBuilder.DropTable(
                name: "TeachersReports");

            // HashTagId is removed from SynonymParents last, after all table drops.
            migrationBuilder.DropColumn(
                name: "HashTagId",
                table: "SynonymParents");
        }
    }
}
