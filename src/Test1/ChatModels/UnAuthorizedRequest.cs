/*
 * Records one incoming request with its message, user, flags and receive date. ConversationType
 * and Type are plain nullable ints here, not enums.
 */
namespace Test1.ChatModels;

public class UnAuthorizedRequest
{
    public int Id { get; set; }
    public string Message { get; set; }
    public string Username { get; set; }
    public bool? IsLocalUser { get; set; }
    public bool? IsAuthorized { get; set; }
    public int? ConversationType { get; set; }
    public int? Type { get; set; }
    public bool? Accepted { get; set; }
    public DateTime? ReceiveDate { get; set; }
}
