/*
 * Carries one incoming chat message with optional sender, group, reply and conversation details.
 * Every member except Message is nullable; isTeacher and isReply start as false, and ViaType
 * starts as Whatsapp.
 */
using Test1.ChatModels;

namespace Test1.ChatModels;

public class ChatRequest
{
    public string Message { get; set; }
    public int? MessageID { get; set; }
    public string? AreaCode { get; set; }
    public string? PhoneNumber { get; set; }
    public string? Username { get; set; }
    public int? GroupID { get; set; }
    public bool? isAuthorize { get; set; }
    public bool? isLocalUser { get; set; }
    public int? RepliedMessageID { get; set; }
    public ConversationType? ConversationType { get; set; }
    public DateTime? Date { get; set; }
    public bool? isTeacher { get; set; } = false;
    public bool? isReply { get; set; } = false;
    public MessageType? Type { get; set; }
    public ViaType? ViaType { get; set; } = global::Test1.ChatModels.ViaType.Whatsapp;
}
