// Stand-in for the back-office API that MessageSenderService calls (token, WhatsApp sending and
// reference search): a sign-in that hands a fresh token to any named user, an outbox file in
// place of WhatsApp, and a shipments file in place of the shipment records.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace BackOfficeApi;

public static class Program
{
    public static void Main(string[] args) => Build(args).Run();

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var app = builder.Build();
        var root = builder.Environment.ContentRootPath;
        var outbox = Path.Combine(root, app.Configuration["Outbox"]!);
        var shipments = Path.Combine(root, app.Configuration["Shipments"]!);
        var tokens = new ConcurrentDictionary<string, string>();

        app.MapPost("/api/GenerateToken", (TokenRequest request) =>
        {
            if (string.IsNullOrWhiteSpace(request.User))
            {
                return Results.Unauthorized();
            }
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = request.User;
            return Results.Ok(new { token });
        });

        app.MapPost("/api/Whatsapp/EnviarMensaje", (string? tokenKey, WhatsappMessage message) =>
        {
            if (tokenKey == null || !tokens.ContainsKey(tokenKey))
            {
                return Results.Unauthorized();
            }
            var line = JsonSerializer.Serialize(message);
            lock (tokens)
            {
                File.AppendAllText(outbox, line + Environment.NewLine);
            }
            Console.WriteLine("Sent: " + line);
            return Results.Ok(new { sent = true });
        });

        app.MapPost("/api/ReferenceSearch/Info", (SearchRequest request) =>
        {
            if (request.TokenKey == null || !tokens.ContainsKey(request.TokenKey))
            {
                return Results.Unauthorized();
            }
            var items = JsonNode.Parse(File.ReadAllText(shipments))!.AsArray();
            var roots = (request.ValuesList ?? Array.Empty<string>()).Select(value => new
            {
                items = items.Where(item => (string?)item?["reference"] == value).ToArray()
            });
            return Results.Ok(roots);
        });

        return app;
    }

    public record TokenRequest(int Entity, string? User, string? Password);

    public record WhatsappMessage(string? Number, string? Message);

    public record SearchRequest(string? TokenKey, string? User, string[]? ValuesList);
}
