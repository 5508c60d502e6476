/*
 * Extends a SQLite schema through Entity Framework Core. Up creates ten tables and adds a
 * HashTagId column to the existing SynonymParents table. Down removes exactly those additions, so
 * applying and then reverting leaves the other tables as they were but discards every row stored
 * in the new tables and every HashTagId value. Up assumes SynonymParents and VariableActions
 * already exist, because it alters one and references the other without creating either. Across
 * the new tables, DateTime columns are declared TEXT and bool columns INTEGER, so raw SQL sees
 * dates as strings and flags as integers.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Test1.Migrations
{
    /// <inheritdoc />
    public partial class Update0607 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Behaviors is the only new table with a database-level link to another table, through
            // KeyWordId. Its IDFolio is TEXT, unlike the INTEGER IdFolio columns of the phrase
            // tables. GroupID, PhoneID and IDMessage are plain nullable integers with no foreign
            // key, so the database accepts any value there, including ids of rows that do not
            // exist. Only Id, Type and TimeStamp are NOT NULL, and no column has a default, so an
            // insert outside EF must supply Type and TimeStamp itself.
            migrationBuilder.CreateTable(
                name: "Behaviors",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    IDFolio = table.Column<string>(type: "TEXT", nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    OffUntil = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ToDoTime = table.Column<DateTime>(type: "TEXT", nullable: true),
                    GroupID = table.Column<int>(type: "INTEGER", nullable: true),
                    PhoneID = table.Column<int>(type: "INTEGER", nullable: true),
                    IDMessage = table.Column<int>(type: "INTEGER", nullable: true),
                    KeyWordId = table.Column<int>(type: "INTEGER", nullable: true),
                    KeyWordValue = table.Column<string>(type: "TEXT", nullable: true),
                    AddedBy = table.Column<string>(type: "TEXT", nullable: true),
                    Active = table.Column<bool>(type: "INTEGER", nullable: true),
                    ActiveUntil = table.Column<DateTime>(type: "TEXT", nullable: true),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The Sqlite:Autoincrement annotation on Id makes SQLite declare the key with
                    // AUTOINCREMENT, so an id freed by a deleted row is never handed out again and
                    // new ids always exceed the highest one issued. The same pattern holds for
                    // every table created here.
                    table.PrimaryKey("PK_Behaviors", x => x.Id);
                    // KeyWordId points at VariableActions.Id, which must exist before Up runs or
                    // table creation fails. The column is nullable, so a behavior can have no
                    // keyword. No onDelete is given, so the migration builder's default of no
                    // action applies: deleting a VariableActions row that is still referenced is
                    // refused rather than cascading or nulling the link.
                    table.ForeignKey(
                        name: "FK_Behaviors_VariableActions_KeyWordId",
                        column: x => x.KeyWordId,
                        principalTable: "VariableActions",
                        principalColumn: "Id");
                });

            // ChatBotFrases holds ordered phrase entries per IdFolioMaster, with Row as the
            // position and FraseTypeID and FraseID as integer references that have no foreign key.
            // ToVendorOrCustomer is free text, so the database does not limit it to particular
            // values.
            migrationBuilder.CreateTable(
                name: "ChatBotFrases",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    IdFolioMaster = table.Column<int>(type: "INTEGER", nullable: false),
                    Row = table.Column<int>(type: "INTEGER", nullable: false),
                    FraseTypeID = table.Column<int>(type: "INTEGER", nullable: false),
                    ToVendorOrCustomer = table.Column<string>(type: "TEXT", nullable: true),
                    FraseID = table.Column<int>(type: "INTEGER", nullable: false),
                    AddedBy = table.Column<string>(type: "TEXT", nullable: true),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ChatBotFrases", x => x.Id);
                });

            // Same columns as ChatBotFrases plus a NOT NULL IdFolio, so every row carries both
            // IdFolio and IdFolioMaster. Nothing here ties either value to another table.
            migrationBuilder.CreateTable(
                name: "KeywordsChildChatBotPhrases",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    IdFolio = table.Column<int>(type: "INTEGER", nullable: false),
                    IdFolioMaster = table.Column<int>(type: "INTEGER", nullable: false),
                    Row = table.Column<int>(type: "INTEGER", nullable: false),
                    FraseTypeID = table.Column<int>(type: "INTEGER", nullable: false),
                    ToVendorOrCustomer = table.Column<string>(type: "TEXT", nullable: true),
                    FraseID = table.Column<int>(type: "INTEGER", nullable: false),
                    AddedBy = table.Column<string>(type: "TEXT", nullable: true),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KeywordsChildChatBotPhrases", x => x.Id);
                });

            // Shares its phrase columns with OriginalFrases but differs in type and nullability.
            // IdFolio, IdFolioMaster and Row are NOT NULL integers here, and MessageID is TEXT,
            // while OriginalFrases has a nullable Row and an INTEGER MessageID. Copying rows
            // between the two tables therefore needs a conversion for MessageID.
            migrationBuilder.CreateTable(
                name: "KeywordsChildUserPhrases",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    IdFolio = table.Column<int>(type: "INTEGER", nullable: false),
                    IdFolioMaster = table.Column<int>(type: "INTEGER", nullable: false),
                    Row = table.Column<int>(type: "INTEGER", nullable: false),
                    Frase = table.Column<string>(type: "TEXT", nullable: true),
                    ReducedFrase = table.Column<string>(type: "TEXT", nullable: true),
                    IgnoredWords = table.Column<string>(type: "TEXT", nullable: true),
                    PickedWords = table.Column<string>(type: "TEXT", nullable: true),
                    DeconstructedFrase = table.Column<string>(type: "TEXT", nullable: true),
                    MessageID = table.Column<string>(type: "TEXT", nullable: true),
                    SpecialProcess = table.Column<string>(type: "TEXT", nullable: true),
                    AddedBy = table.Column<string>(type: "TEXT", nullable: true),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KeywordsChildUserPhrases", x => x.Id);
                });

            // Mirrors ParentKeywords but stores MessageType, Intent and WhereToGet as integers,
            // with Intent and WhereToGet NOT NULL. ParentKeywords keeps all three as nullable
            // TEXT. This table also adds a TEXT IdFolio.
            migrationBuilder.CreateTable(
                name: "KeywordsParentMagicSecrets",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    IdFolio = table.Column<string>(type: "TEXT", nullable: true),
                    MessageType = table.Column<int>(type: "INTEGER", nullable: true),
                    Keyword = table.Column<string>(type: "TEXT", nullable: true),
                    Hashtag = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    Requisites = table.Column<string>(type: "TEXT", nullable: true),
                    Intent = table.Column<int>(type: "INTEGER", nullable: false),
                    ExpectedResponse = table.Column<string>(type: "TEXT", nullable: true),
                    WhereToGet = table.Column<int>(type: "INTEGER", nullable: false),
                    Language = table.Column<string>(type: "TEXT", nullable: true),
                    AddedBy = table.Column<string>(type: "TEXT", nullable: true),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KeywordsParentMagicSecrets", x => x.Id);
                });

            // MasterWords is the only table created here whose TimeStamp is nullable. WaitingTime
            // is TEXT rather than a number or date, so any parsing of it happens outside the
            // database.
            migrationBuilder.CreateTable(
                name: "MasterWords",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Entity = table.Column<string>(type: "TEXT", nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    Word = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    Action = table.Column<string>(type: "TEXT", nullable: true),
                    WaitingTime = table.Column<string>(type: "TEXT", nullable: true),
                    Language = table.Column<string>(type: "TEXT", nullable: true),
                    AddedBy = table.Column<string>(type: "TEXT", nullable: true),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MasterWords", x => x.Id);
                });

            // OriginalFrases has a nullable Row and no IdFolio or IdFolioMaster columns, so its
            // rows are not grouped by folio at the database level.
            migrationBuilder.CreateTable(
                name: "OriginalFrases",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Row = table.Column<int>(type: "INTEGER", nullable: true),
                    Frase = table.Column<string>(type: "TEXT", nullable: true),
                    ReducedFrase = table.Column<string>(type: "TEXT", nullable: true),
                    IgnoredWords = table.Column<string>(type: "TEXT", nullable: true),
                    PickedWords = table.Column<string>(type: "TEXT", nullable: true),
                    DeconstructedFrase = table.Column<string>(type: "TEXT", nullable: true),
                    MessageID = table.Column<int>(type: "INTEGER", nullable: true),
                    SpecialProcess = table.Column<string>(type: "TEXT", nullable: true),
                    AddedBy = table.Column<string>(type: "TEXT", nullable: true),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OriginalFrases", x => x.Id);
                });

            // Every column except Id and TimeStamp is nullable TEXT, including Intent and
            // WhereToGet. Those two are NOT NULL integers in KeywordsParentMagicSecrets.
            migrationBuilder.CreateTable(
                name: "ParentKeywords",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    MessageType = table.Column<string>(type: "TEXT", nullable: true),
                    Keyword = table.Column<string>(type: "TEXT", nullable: true),
                    Hashtag = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    Requisites = table.Column<string>(type: "TEXT", nullable: true),
                    Intent = table.Column<string>(type: "TEXT", nullable: true),
                    ExpectedResponse = table.Column<string>(type: "TEXT", nullable: true),
                    WhereToGet = table.Column<string>(type: "TEXT", nullable: true),
                    Language = table.Column<string>(type: "TEXT", nullable: true),
                    AddedBy = table.Column<string>(type: "TEXT", nullable: true),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ParentKeywords", x => x.Id);
                });

            // The seven Is* role flags, AllowInteraction and Active are NOT NULL without defaults,
            // so any insert outside EF must give each of them a 0 or 1. Locked is the only
            // nullable flag. Nothing in the schema stops a row from having several role flags set,
            // or none.
            migrationBuilder.CreateTable(
                name: "PhoneModels",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    IsGodFather = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsChatBot = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsLocalUser = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsCustomer = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsVendor = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsProspect = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsOther = table.Column<bool>(type: "INTEGER", nullable: false),
                    IndividualOrGroup = table.Column<string>(type: "TEXT", nullable: true),
                    Identification = table.Column<string>(type: "TEXT", nullable: true),
                    CustVendorID = table.Column<string>(type: "TEXT", nullable: true),
                    Entity = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    CorreoElectronico = table.Column<string>(type: "TEXT", nullable: true),
                    AllowInteraction = table.Column<bool>(type: "INTEGER", nullable: false),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    Locked = table.Column<bool>(type: "INTEGER", nullable: true),
                    AddedBy = table.Column<string>(type: "TEXT", nullable: true),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: false),
                    BotPhone = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PhoneModels", x => x.Id);
                });

            // TeachersReports records time in AddedDate rather than a TimeStamp column. Type is
            // required, while ConversationType and MessageID may be null.
            migrationBuilder.CreateTable(
                name: "TeachersReports",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Username = table.Column<string>(type: "TEXT", nullable: true),
                    Phone = table.Column<string>(type: "TEXT", nullable: true),
                    MessageID = table.Column<int>(type: "INTEGER", nullable: true),
                    MessageSubject = table.Column<string>(type: "TEXT", nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    AddedDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ConversationType = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TeachersReports", x => x.Id);
                });

            // Adding a NOT NULL column to a table that may already hold rows needs a default, and
            // SQLite rejects ALTER TABLE ADD COLUMN NOT NULL without a non-null default. With
            // defaultValue 0, every existing SynonymParents row reads HashTagId = 0 right after
            // Up, while new rows get whatever EF or the insert supplies.
            migrationBuilder.AddColumn<int>(
                name: "HashTagId",
                table: "SynonymParents",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The drops undo Up's CreateTable calls. None of the new tables references another new
            // table, so their order here does not matter. Dropping Behaviors removes only its own
            // foreign key, and VariableActions is left untouched.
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

            // Removing HashTagId discards the value of every SynonymParents row. Running Up again
            // restores the column with 0 in each existing row, not the earlier values.
            migrationBuilder.DropColumn(
                name: "HashTagId",
                table: "SynonymParents");
        }
    }
}
