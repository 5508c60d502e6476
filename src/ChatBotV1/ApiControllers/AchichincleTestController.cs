/*
 * Exposes one POST endpoint at api/achichincle that passes the body's message and chat request to
 * the injected Achichincle and returns its result as 200 OK.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Test1.ChatModels;
using Test1.Utilities;

namespace ChatBotV1.ApiControllers;

[ApiController]
[Route("api/achichincle")]
public class AchichincleTestController : ControllerBase
{
    private readonly Achichincle _achichincle;

    public AchichincleTestController(Achichincle achichincle)
    {
        _achichincle = achichincle;
    }

    [HttpPost]
    public async Task<IActionResult> ProcessMessage([FromBody] AchichincleModel model)
    {
        // Each call passes two new empty lists, so nothing carries over between requests through
        // those two arguments.
        var response = await _achichincle.TestProcessMessageAsync(model.message, model.request, new List<string>(), new List<string>());

        return Ok(response);
    }

    public class AchichincleModel
    {
        public string? message { get; set; }
        public ChatRequest? request { get; set; }
    }
}
