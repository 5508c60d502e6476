/*
 * Forwards a message and its request to the scoped Orquestador and returns its reply text. The
 * test entry point follows the same path.
 */
using ChatBotV1.Utilities;
using Test1.ChatModels;

namespace Test1.Utilities;

public class Achichincle
{
    private readonly Orquestador _orquestador;

    public Achichincle(Orquestador orquestador)
    {
        _orquestador = orquestador;
    }

    public Task<string> ProcessMessageAsync(string message, ChatRequest request, List<string> ignoredValues, List<string> extractedVariables)
    {
        return _orquestador.ProcessMessage(message, request);
    }

    public Task<string> TestProcessMessageAsync(string message, ChatRequest request, List<string> ignoredValues, List<string> extractedVariables)
    {
        return ProcessMessageAsync(message, request, ignoredValues, extractedVariables);
    }
}
