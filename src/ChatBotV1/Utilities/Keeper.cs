/*
 * Builds a Message row from the text, the request's channel, group, phone, ids and reply flag,
 * plus the given keyword id and status. It saves the row through MessagesRepository and returns it
 * in an already completed task.
 */
using Test1.ChatModels;
using Test1.Repositories;

namespace ChatBotV1.Utilities;

public class Keeper
{
    private readonly MessagesRepository _messagesRepository;

    public Keeper(MessagesRepository messagesRepository)
    {
        _messagesRepository = messagesRepository;
    }

    public Task<Message> TestProcessMessage(string message, ChatRequest request, int? keyWordId, string status)
    {
        var newMessage = new Message
        {
            TimeStamp = DateTime.Now,
            Channel = request.ViaType?.ToString(),
            GroupID = request.GroupID?.ToString(),
            PhoneID = request.PhoneNumber,
            LocalPhone = request.isLocalUser,
            MessageID = request.MessageID ?? 0,
            MessageStr = message,
            QuotedMessageID = request.RepliedMessageID?.ToString(),
            KeyWordID = keyWordId,
            Status = status,
            ISThisAnAnswer = request.isReply
        };

        // Add saves at once, so a database failure throws here rather than inside the returned
        // task.
        _messagesRepository.Add(newMessage);
        return Task.FromResult(newMessage);
    }
}
