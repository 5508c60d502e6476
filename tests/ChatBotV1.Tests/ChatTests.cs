/*
 * End-to-end tests of the chat endpoints. Each test seeds rows, posts JSON and then checks the
 * reply text, the stored rows or the outbox of sent WhatsApp messages. The class shares one
 * factory, so every test uses its own phone numbers and keywords to avoid clashing with the
 * others.
 */
using System.Net.Http.Json;
using Test1.ChatModels;
using Xunit;

namespace ChatBotV1.Tests;

public class ChatTests : IClassFixture<ChatBotFactory>
{
    private readonly ChatBotFactory _factory;
    private readonly HttpClient _client;

    public ChatTests(ChatBotFactory factory)
    {
        _factory = factory;
        _client = factory.CreateClient();
    }

    private async Task<string> Post(string url, object body) =>
        await (await _client.PostAsJsonAsync(url, body)).Content.ReadAsStringAsync();

    /// <summary>
    /// conversationType 0 is OneToOne and 1 is Group, by enum order; the username and messageID are
    /// the same for every chat.
    /// </summary>
    private Task<string> Chat(string message, string phone = null, int? group = null, int type = 0, bool local = false) =>
        Post("/api/chat", new { message, phoneNumber = phone, groupID = group, conversationType = type, isLocalUser = local, username = "Ana", messageID = 5 });

    [Fact]
    public async Task Known_sender_is_answered_by_conversation_type()
    {
        _factory.Add(new PhoneModel { Identification = "5211", AllowInteraction = true },
            new PhoneModel { Identification = "77", AllowInteraction = true },
            new MasterWord { Entity = "e", Word = "hola" },
            new KeywordsParentMagicSecret { Keyword = "ayuda", WhereToGet = DataSource.Google });

        // Here "hola" is a master word, so "hola ayuda ya" is answered with the reduced "ayuda
        // ya", and a bare "Hola" is answered "Ignored" because case does not matter.
        Assert.Equal("ayuda ya", await Chat("hola ayuda ya", "+5211"));
        Assert.Equal("Ignored", await Chat("Hola", "+5211"));
        // In a group, a local user's message is expected to be ignored unless it mentions
        // @chatbot, while a non-local user gets an answer; type 2, outside the enum, gets a JSON
        // reply field.
        Assert.Equal("Ignored", await Chat("ayuda sin mencion", group: 77, type: 1, local: true));
        Assert.Equal("ayuda @chatbot", await Chat("ayuda @chatbot", group: 77, type: 1, local: true));
        Assert.Equal("ayuda", await Chat("ayuda", group: 77, type: 1));
        Assert.Contains("\"reply\":\"ayuda otro\"", await Chat("ayuda otro", group: 77, type: 2));
    }

    [Fact]
    public async Task Reducer_keeps_each_reduction_as_a_master_phrase()
    {
        var parent = new SynonymParent { MasterSynonym = "estatus" };
        _factory.Add(new PhoneModel { Identification = "5214", AllowInteraction = true },
            new MasterWord { Entity = "e", Word = "por" }, parent, new SynonymChild { Synonym = "status", Parent = parent },
            new VariableAction { Variable = "MX9" }, new VariableAction { HashTag = "#MX8" });

        // No phrase answers this message, yet the reduction row must still be stored, so the
        // listing is searched by the original text.
        Assert.Equal("phrase not found", await Chat("por status MX9 #MX8", "5214"));

        var phrases = await _client.GetFromJsonAsync<MasterPhrases[]>("/api/masterPhrases/GetMasterPhrasesList");
        var phrase = phrases.Single(e => e.Frase == "por status MX9 #MX8");
        Assert.Equal("estatus MX9 #MX8", phrase.ReducedFrase);
        Assert.Equal("por", phrase.IgnoredWords);
        Assert.Equal("MX9 #MX8", phrase.PickedWords);
    }

    [Fact]
    public async Task Orquestador_answers_by_keyword_and_data_source()
    {
        _factory.Add(new PhoneModel { Identification = "5212", IsCustomer = true },
            new PhoneModel { Identification = "5215" },
            new KeywordsParentMagicSecret { Keyword = "pregunta", WhereToGet = DataSource.ChatGPT },
            new KeywordsParentMagicSecret { Keyword = "cliente", WhereToGet = DataSource.SystemAndClientProvider },
            new KeywordsParentMagicSecret { Keyword = "raro", WhereToGet = (DataSource)9 });
        // Only a phone is sent: 5212 is a customer and 5215 is not.
        Task<string> Ask(string message, string phone = "5212") =>
            Post("/api/achichincle", new { message, request = new { phoneNumber = phone } });

        // The ChatGPT case only checks that the question appears in the answer, and the
        // out-of-range source 9 must give the unknown-source text with its trailing space.
        Assert.Equal("phrase not found", await Ask("nada pregunta"));
        Assert.Equal("pregunta para otro", await Ask("pregunta para otro", "5215"));
        Assert.Contains("pregunta el clima", await Ask("pregunta el clima"));
        Assert.Equal("cliente x", await Ask("cliente x"));
        Assert.Equal("data source is unknown ", await Ask("raro x"));
    }

    [Fact]
    public async Task Keeper_keeps_the_message_open()
    {
        // The reply must carry status Open, and the stored row must keep the phone exactly as
        // sent.
        var kept = await Post("/api/keeper/ProcessMessage", new { message = "guarda esto", request = new { phoneNumber = "5216", messageID = 9 } });

        Assert.Contains("\"status\":\"Open\"", kept);
        Assert.Equal("5216", _factory.Db(db => db.Messages.Single(e => e.MessageStr == "guarda esto").PhoneID));
    }

    [Fact]
    public async Task Unknown_sender_is_reported_and_the_godfather_asked()
    {
        // Only a godfather is seeded, so +5219 is unknown; the report and the outbox show both
        // numbers without the leading plus.
        _factory.Add(new PhoneModel { Identification = "+5210", IsGodFather = true });

        Assert.Equal("we will request authorization to respond", await Chat("hola", "+5219"));

        Assert.Equal(ReportType.UnAuthorized, _factory.Db(db => db.TeachersReports.Single(e => e.Phone == "5219").Type));
        var sent = _factory.Sent();
        // Two messages are expected: the authorization link for 5219 sent to the godfather, and a
        // wait notice sent to the sender.
        Assert.Contains(sent, e => e.Contains("\"Number\":\"5210\"") && e.Contains("Teacher/AuthorizationRequest/5219"));
        Assert.Contains(sent, e => e.Contains("\"Number\":\"5219\"") && e.Contains("we will request authorization to respond"));
    }

    [Fact]
    public async Task Authorized_phone_is_then_answered()
    {
        Assert.Equal("we will request authorization to respond", await Chat("hola", "5218"));

        (await _client.PostAsJsonAsync("/Teacher/AuthorizationRequest", new { identification = "5218", allowInteraction = true, active = true })).EnsureSuccessStatusCode();

        // Once the form has allowed 5218, the same phone gets the normal no-phrase reply.
        Assert.Equal("phrase not found", await Chat("consulta", "5218"));
    }

    [Fact]
    public async Task Shipment_lookup_is_kept_and_a_status_change_is_answered()
    {
        _factory.Add(new PhoneModel { Identification = "5213", AllowInteraction = true, IsCustomer = true },
            new KeywordsParentMagicSecret { Keyword = "MX1001", WhereToGet = DataSource.SystemOnly, Intent = IntentionType.RequestInformation },
            new ChatbotPhrase { FraseText = "Tu envio cambio", DeconstructedFrase = "MX1001 estado" });
        // Both rows share one reference, only the first one's status is filled in per step, and
        // that first item is what the history must keep.
        const string shipment = "[{\"reference\":\"MX1001\",\"statusDescription\":\"STATUS\"},{\"reference\":\"MX1001\",\"statusDescription\":\"Documentado\"}]";
        File.WriteAllText(_factory.Shipments, shipment.Replace("STATUS", "En camino"));

        // The first lookup must store one history row, a #-prefixed variable for the reference and
        // a Context behavior pointing at it.
        await Chat("MX1001", "5213");

        var history = _factory.Db(db => db.CheckShipmentsHistory.Single());
        Assert.Equal("En camino", history.References.First().statusDescription);
        Assert.Equal(1, _factory.Db(db => db.VariableActions.Count(e => e.HashTag == "#MX1001")));
        Assert.Equal(1, _factory.Db(db => db.Behaviors.Count(e => e.Type == BehaviorType.Context && e.KeyWord.Variable == "MX1001")));

        // When the first status changes, the next lookup must answer with the phrase deconstructed
        // as "MX1001 estado" and also send it to the customer.
        File.WriteAllText(_factory.Shipments, shipment.Replace("STATUS", "Entregado"));
        Assert.Contains("Tu envio cambio", await Chat("MX1001", "5213"));
        Assert.Contains(_factory.Sent(), e => e.Contains("\"Number\":\"5213\"") && e.Contains("Tu envio cambio"));
    }

    [Fact]
    public async Task Failed_lookup_is_reported_to_the_teacher()
    {
        _factory.Add(new PhoneModel { Identification = "5217", AllowInteraction = true, IsVendor = true },
            new KeywordsParentMagicSecret { Keyword = "MX2002", WhereToGet = DataSource.SystemOnly });
        // An unparsable shipments file makes the lookup endpoint throw, and that failure must end
        // up as an Error report for the sender.
        File.WriteAllText(_factory.Shipments, "not a shipments file");

        await Chat("MX2002", "5217");

        Assert.True(_factory.Db(db => db.TeachersReports.Any(e => e.Phone == "5217" && e.Type == ReportType.Error)));
    }
}
