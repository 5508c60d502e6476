/*
 * Integration tests for the teaching-data HTTP endpoints: each test creates a record through the
 * API, reads back its id through the factory's database helper or a list endpoint, updates it,
 * deletes it, and checks both the status codes and the stored rows. One ChatBotFactory is shared
 * by every test in the class, so records left behind by one test stay visible to the others; each
 * test therefore deletes what it creates.
 */
using System.Net;
using System.Net.Http.Json;
using Test1.ChatModels;
using Xunit;

namespace ChatBotV1.Tests;

public class TeachingDataTests : IClassFixture<ChatBotFactory>
{
    private readonly ChatBotFactory _factory;
    /// <summary>
    /// Client built by the shared factory, so requests reach the same in-process app whose database
    /// _factory.Db reads.
    /// </summary>
    private readonly HttpClient _client;

    public TeachingDataTests(ChatBotFactory factory)
    {
        _factory = factory;
        _client = factory.CreateClient();
    }

    /// <summary>
    /// Sends any HTTP verb and returns only the status code. A JSON body is attached only when one
    /// is given, so DELETE and GET calls go out with no content.
    /// </summary>
    private async Task<HttpStatusCode> Send(string method, string url, object body = null) =>
        (await _client.SendAsync(new HttpRequestMessage(new HttpMethod(method), url) { Content = body == null ? null : JsonContent.Create(body) })).StatusCode;

    [Fact]
    public async Task Master_words_are_kept_and_checked()
    {
        Assert.Equal(HttpStatusCode.OK, await Send("POST", "/api/masterWords/CreateMasterWord", new { entity = "e", word = "pues" }));
        // The create call's response is not read, so the new id is fetched by word. Single throws
        // if an earlier test left another "pues" row.
        var id = _factory.Db(db => db.MasterWords.Single(e => e.Word == "pues").Id);

        Assert.Equal(HttpStatusCode.OK, await Send("PUT", $"/api/masterWords/UpdateMasterWord/{id}", new { entity = "e", word = "pues", description = "relleno" }));
        Assert.Equal("relleno", _factory.Db(db => db.MasterWords.Find(id).Description));
        // An empty entity must be rejected with 400 even though the id exists.
        Assert.Equal(HttpStatusCode.BadRequest, await Send("PUT", $"/api/masterWords/UpdateMasterWord/{id}", new { entity = "", word = "pues" }));
        // Id 999 is assumed never to exist in the test database.
        Assert.Equal(HttpStatusCode.NotFound, await Send("PUT", "/api/masterWords/UpdateMasterWord/999", new { entity = "e", word = "x" }));
        Assert.Equal(HttpStatusCode.OK, await Send("DELETE", $"/api/masterWords/DeleteMasterWord/{id}"));
        // Deleting the same id twice gives 404, which shows the first delete removed the row.
        Assert.Equal(HttpStatusCode.NotFound, await Send("DELETE", $"/api/masterWords/DeleteMasterWord/{id}"));
    }

    [Fact]
    public async Task Synonyms_are_kept_and_checked()
    {
        var parent = new { masterSynonym = "estatus", hashtag = "#estatus", description = "d", language = "es" };
        Assert.Equal(HttpStatusCode.OK, await Send("POST", "/api/synonyms/CreateParentSynonym", parent));
        // A parent with only masterSynonym set is expected to fail validation.
        Assert.Equal(HttpStatusCode.BadRequest, await Send("POST", "/api/synonyms/CreateParentSynonym", new { masterSynonym = "x" }));
        var parentId = _factory.Db(db => db.SynonymParents.Single(e => e.MasterSynonym == "estatus").Id);
        Assert.Equal(HttpStatusCode.OK, await Send("POST", "/api/synonyms/CreateChildSynonym", new { childSynonym = "status", parentId }));
        // A child made only of whitespace counts as missing and gives 400.
        Assert.Equal(HttpStatusCode.BadRequest, await Send("POST", "/api/synonyms/CreateChildSynonym", new { childSynonym = " ", parentId }));
        var childId = _factory.Db(db => db.SynonymChilds.Single(e => e.Synonym == "status").Id);

        Assert.Equal(HttpStatusCode.OK, await Send("PUT", $"/api/synonyms/UpdateParentSynonym/{parentId}", parent));
        Assert.Equal(HttpStatusCode.NotFound, await Send("PUT", "/api/synonyms/UpdateParentSynonym/999", parent));
        Assert.Equal(HttpStatusCode.OK, await Send("PUT", $"/api/synonyms/UpdateChildSynonym/{childId}", new { childSynonym = "estado", parentId }));
        Assert.Equal("estado", _factory.Db(db => db.SynonymChilds.Find(childId).Synonym));
        // The body has no parentId, yet the unknown id is what the test expects to be reported, as
        // 404.
        Assert.Equal(HttpStatusCode.NotFound, await Send("PUT", "/api/synonyms/UpdateChildSynonym/999", new { childSynonym = "x" }));
        Assert.Equal(HttpStatusCode.OK, await Send("DELETE", $"/api/synonyms/DeleteChildSynonym/{childId}"));
        // The child is removed before its parent, so the parent is deleted with no children left
        // under it.
        Assert.Equal(HttpStatusCode.OK, await Send("DELETE", $"/api/synonyms/DeleteParentSynonym/{parentId}"));
        Assert.Equal(HttpStatusCode.NotFound, await Send("DELETE", $"/api/synonyms/DeleteParentSynonym/{parentId}"));
    }

    [Fact]
    public async Task Variable_actions_are_kept()
    {
        Assert.Equal(HttpStatusCode.OK, await Send("POST", "/api/variableActions/CreateVariableAction", new { variable = "MX7", hashTag = "#MX7" }));
        // The id is read through the list endpoint rather than the database, which also checks
        // that listing returns the new action.
        var id = (await _client.GetFromJsonAsync<VariableAction[]>("/api/variableActions/GetVariableActions")).Single(e => e.Variable == "MX7").Id;

        Assert.Equal(HttpStatusCode.OK, await Send("PUT", $"/api/variableActions/UpdateVariableAction/{id}", new { variable = "MX6" }));
        Assert.Equal("MX6", _factory.Db(db => db.VariableActions.Find(id).Variable));
        Assert.Equal(HttpStatusCode.OK, await Send("DELETE", $"/api/variableActions/DeleteVariableAction/{id}"));
        Assert.Equal(HttpStatusCode.NotFound, await Send("DELETE", $"/api/variableActions/DeleteVariableAction/{id}"));
    }

    [Fact]
    public async Task Phone_book_is_kept()
    {
        var added = await (await _client.PostAsJsonAsync("/api/PhoneModels/AddPhoneModel", new { identification = "5220", description = "Luis" })).Content.ReadFromJsonAsync<PhoneModel>();

        // The update omits description. The check below expects "Luis" to survive, so omitted
        // fields must keep their stored values.
        Assert.Equal(HttpStatusCode.OK, await Send("PUT", $"/api/PhoneModels/UpdatePhoneModel/{added.Id}", new { identification = "5220", isCustomer = true }));
        var phones = await _client.GetFromJsonAsync<PhoneModel[]>("/api/PhoneModels/GetPhoneBook");
        Assert.Contains(phones, e => e.Identification == "5220" && e.IsCustomer && e.Description == "Luis");
        Assert.Equal(HttpStatusCode.OK, await Send("DELETE", $"/api/PhoneModels/DeletePhoneModel/{added.Id}"));
        // The lookup is by identification rather than id, so it also fails if a second row with
        // "5220" exists.
        Assert.False(_factory.Db(db => db.PhoneModels.Any(e => e.Identification == "5220")));
    }

    [Fact]
    public async Task Teachers_reports_are_kept()
    {
        var added = await (await _client.PostAsJsonAsync("/api/TeachersReports/AddTeachersReport", new { phone = new string('5', 50), messageSubject = "s" })).Content.ReadFromJsonAsync<TeachersReport>();
        // A 50-character phone is sent, and the stored value is expected to be cut to 43
        // characters.
        Assert.Equal(43, _factory.Db(db => db.TeachersReports.Find(added.Id).Phone.Length));

        // Numeric type 1 is expected to be stored as ReportType.Error.
        Assert.Equal(HttpStatusCode.OK, await Send("PUT", $"/api/TeachersReports/UpdateTeachersReport/{added.Id}", new { messageSubject = "t", type = 1 }));
        Assert.Equal(ReportType.Error, _factory.Db(db => db.TeachersReports.Find(added.Id).Type));
        Assert.Equal(HttpStatusCode.OK, await Send("DELETE", $"/api/TeachersReports/DeleteTeachersReport/{added.Id}"));
        Assert.Null(_factory.Db(db => db.TeachersReports.Find(added.Id)));
    }

    [Fact]
    public async Task Small_questions_are_listed_and_deleted()
    {
        // Seeded straight into the database because no create endpoint is used for small
        // questions. The Single below assumes no other test adds any.
        _factory.Add(new SmallQuestion { Question = "¿Dónde está?", OriginalMessage = "donde" });
        var id = _factory.Db(db => db.SmallQuestions.Single().Id);

        Assert.Contains("¿Dónde está?", await _client.GetStringAsync("/Teacher/SmallQuestions"));
        // Deletion here goes through a GET route, so Send is called with "GET" and no body.
        Assert.Equal(HttpStatusCode.OK, await Send("GET", $"/Teacher/DeleteQuestion/{id}"));
        Assert.False(_factory.Db(db => db.SmallQuestions.Any()));
    }
}
