/*
 * Checks every server-rendered page. It seeds one item of each kind, fetches each page and
 * requires an expected link, label or seeded value in the HTML.
 */
using Test1.ChatModels;
using Xunit;

namespace ChatBotV1.Tests;

public class PagesTests : IClassFixture<ChatBotFactory>
{
    private readonly ChatBotFactory _factory;

    public PagesTests(ChatBotFactory factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task Every_page_opens_and_shows_its_items()
    {
        var parent = new SynonymParent { MasterSynonym = "padre-uno" };
        // Each value is a distinct marker string, so a match can only come from the seeded row;
        // the report for 5231 should appear as a phone-book link and as its request page's
        // subject.
        _factory.Add(parent, new SynonymChild { Synonym = "hijo-uno", Parent = parent }, new MasterWord { Entity = "e", Word = "palabra-uno" },
            new KeywordsParentMagicSecret { Keyword = "clave-uno" }, new VariableAction { Variable = "variable-uno" },
            new PhoneModel { Identification = "5230" }, new TeachersReport { Phone = "5231", MessageSubject = "me dejan entrar", Type = ReportType.UnAuthorized });
        var client = _factory.CreateClient();
        // Each key is a path and each value is text its HTML must contain; many values are links,
        // so the map also checks that the pages point to one another.
        var pages = new Dictionary<string, string>
        {
            ["/"] = "/Teacher/TeacherPanel", ["/Home/TextProcessor"] = "Text processor", ["/Home/Error"] = "Request ID",
            ["/Teacher"] = "/Teacher/PhoneBook", ["/Teacher/TeacherPanel"] = "/Teacher/Synonyms",
            ["/Teacher/Synonyms"] = "hijo-uno", ["/Teacher/MasterWords"] = "palabra-uno", ["/Teacher/KeyWords"] = "clave-uno",
            ["/Teacher/VariableActions"] = "variable-uno", ["/Teacher/PhoneBook"] = "/Teacher/AuthorizationRequest/5231",
            ["/Teacher/AuthorizationRequest/5231"] = "me dejan entrar", ["/TestingModules/Keeper"] = "/api/keeper/ProcessMessage",
            ["/TestingModules/Achichincle"] = "/api/achichincle", ["/TestingModules/Orquestador"] = "Orquestador",
            ["/TestingModules/Mayordomo"] = "Mayordomo", ["/TestingModules/Reducer"] = "Reducer"
        };

        foreach (var (page, expected) in pages)
        {
            Assert.Contains(expected, await client.GetStringAsync(page));
        }
        // These two pages are fetched again because each also has to show a second seeded value.
        Assert.Contains("padre-uno", await client.GetStringAsync("/Teacher/Synonyms"));
        Assert.Contains("5230", await client.GetStringAsync("/Teacher/PhoneBook"));
    }
}
