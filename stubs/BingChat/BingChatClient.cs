// Stand-in for the BingChat client package, which no registry here serves and whose chat
// service can't be reached: only the members that the Orquestador calls, answering locally.
namespace BingChat;

public enum BingChatTone { Creative }

public class BingChatClientOptions
{
    public BingChatTone Tone { get; set; }
}

public class BingChatClient
{
    private readonly BingChatClientOptions _options;

    public BingChatClient(BingChatClientOptions options)
    {
        _options = options;
    }

    public Task<string> AskAsync(string question)
    {
        return Task.FromResult($"({_options.Tone}) You asked: {question}");
    }
}
