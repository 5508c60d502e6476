/*
 * Wraps the reply text for a chat request in a single string.
 */
namespace Test1.ChatModels;

public class ChatResponse
{
    public string Reply { get; set; }
}
