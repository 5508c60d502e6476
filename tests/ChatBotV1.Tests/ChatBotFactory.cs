/*
 * Test host for the chatbot. Each factory gets its own temporary folder holding the SQLite
 * database, an outbox file and a shipments file. It starts the BackOfficeApi app on a free local
 * port and sets that URL as the chatbot's MessageSenderService:apiUrl. Helpers read the outbox,
 * run code against a scoped AppDbContext and seed entities.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Test1.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChatBotV1.Tests;

// Hosts the program on its own SQLite database, pointed at a back-office stand-in of its own.
public class ChatBotFactory : WebApplicationFactory<Program>
{
    public readonly string Folder = Directory.CreateTempSubdirectory().FullName;
    public string Outbox => Path.Combine(Folder, "outbox.jsonl");
    public string Shipments => Path.Combine(Folder, "shipments.json");
    private WebApplication _backOffice;

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // Shipments start as an empty JSON array, so lookups find nothing until a test writes its
        // own file.
        File.WriteAllText(Shipments, "[]");
        // Port 0 lets the OS pick a free port, and Urls then reports the actual address.
        _backOffice = BackOfficeApi.Program.Build(new[] { "--urls=http://127.0.0.1:0", $"--Outbox={Outbox}", $"--Shipments={Shipments}" });
        _backOffice.StartAsync().GetAwaiter().GetResult();
        builder.UseSetting("ConnectionStrings:DefaultConnection", $"Data Source={Path.Combine(Folder, "chatbot.db")}");
        builder.UseSetting("MessageSenderService:apiUrl", _backOffice.Urls.First() + "/");
    }

    public void StopBackOffice() => _backOffice.StopAsync().GetAwaiter().GetResult();

    public string[] Sent() => File.Exists(Outbox) ? File.ReadAllLines(Outbox) : Array.Empty<string>();

    public T Db<T>(Func<AppDbContext, T> use)
    {
        using var scope = Services.CreateScope();
        return use(scope.ServiceProvider.GetRequiredService<AppDbContext>());
    }

    /// <summary>
    /// All entities go into one context and one SaveChanges, so objects that refer to each other
    /// are stored linked.
    /// </summary>
    public void Add(params object[] entities) => Db(db => { db.AddRange(entities); return db.SaveChanges(); });

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        _backOffice?.DisposeAsync().AsTask().GetAwaiter().GetResult();
    }
}
