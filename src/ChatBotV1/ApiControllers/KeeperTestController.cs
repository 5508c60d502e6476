/*
 * Exposes a POST endpoint under api/keeper/{action} that hands the body's message and chat request
 * to the injected Keeper and returns its result as 200 OK.
 */
using ChatBotV1.Utilities;
using Microsoft.AspNetCore.Mvc;
using Test1.ChatModels;

namespace ChatBotV1.ApiControllers;

[ApiController]
[Route("api/keeper/{action}")]
public class KeeperTestController : ControllerBase
{
    private readonly Keeper _keeper;

    public KeeperTestController(Keeper keeper)
    {
        _keeper = keeper;
    }

    [HttpPost]
    public async Task<IActionResult> ProcessMessage([FromBody] KeeperModel model)
    {
        // For this endpoint the third argument is always null and the fourth is fixed to "Open".
        var response = await _keeper.TestProcessMessage(model.message, model.request, null, "Open");
        return Ok(response);
    }

    public class KeeperModel
    {
        public string? message { get; set; }
        public ChatRequest? request { get; set; }
    }
}
