/*
 * EF Core context for the chatbot's SQLite store, with one DbSet per stored model. It also swaps
 * in the drop-column migrations generator and stores shipment references as JSON. Repositories
 * receive it from the scoped container, so the repositories used in one request share its tracked
 * entities and its saves.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Newtonsoft.Json;
using Test1.ChatModels;
using Test1.Migrations;
using static ChatBotV1.Services.MessageSenderService;

namespace Test1.Models;

public class AppDbContext : DbContext
{
    public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
    {
    }

    public DbSet<Behavior> Behaviors { get; set; }
    public DbSet<ChatBotFrase> ChatBotFrases { get; set; }
    public DbSet<KeywordsChildChatBotPharse> KeywordsChildChatBotPhrases { get; set; }
    public DbSet<KeywordsChildUserPhrase> KeywordsChildUserPhrases { get; set; }
    public DbSet<KeywordsParentMagicSecret> KeywordsParentMagicSecrets { get; set; }
    public DbSet<MasterWord> MasterWords { get; set; }
    /// <summary>
    /// The set takes the property name, so MasterPhrases rows live in a table named OriginalFrases,
    /// which the migration test checks for.
    /// </summary>
    public DbSet<MasterPhrases> OriginalFrases { get; set; }
    public DbSet<ParentKeyword> ParentKeywords { get; set; }
    public DbSet<PhoneModel> PhoneModels { get; set; }
    public DbSet<TeachersReport> TeachersReports { get; set; }
    public DbSet<SynonymParent> SynonymParents { get; set; }
    public DbSet<SynonymChild> SynonymChilds { get; set; }
    public DbSet<VariableAction> VariableActions { get; set; }
    public DbSet<Message> Messages { get; set; }
    public DbSet<SmallQuestion> SmallQuestions { get; set; }
    public DbSet<ChatbotPhrase> ChatbotPhrases { get; set; }
    public DbSet<CheckShipmentsHistoryModel> CheckShipmentsHistory { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // OnConfiguring runs for every instance, including contexts the tests build by hand with
        // only UseSqlite, so every migration run gets SqliteDropColumnSqlGenerator.
        optionsBuilder.ReplaceService<IMigrationsSqlGenerator, SqliteDropColumnSqlGenerator>();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // The references found by a shipment lookup are kept as JSON text in their history row.
        modelBuilder.Entity<CheckShipmentsHistoryModel>().Property(e => e.References).HasConversion(
            v => JsonConvert.SerializeObject(v),
            v => JsonConvert.DeserializeObject<ReferenceItem[]>(v));
    }
}
