/*
 * Represents one stored chat message with its sender context, reduced text, quoted message,
 * keyword links, customer or vendor data, lifecycle dates and status.
 */
using Test1.ChatModels;

namespace Test1.ChatModels;

public class Message
{
    public int ID { get; set; }
    public DateTime TimeStamp { get; set; }
    public string Entity { get; set; }
    public string Channel { get; set; }
    /// <summary>
    /// GroupID and PhoneID are strings here, while Behavior keeps them as nullable ints, so
    /// comparing the two classes needs a conversion.
    /// </summary>
    public string GroupID { get; set; }
    public string PhoneID { get; set; }
    public bool? LocalPhone { get; set; }
    public int MessageID { get; set; }
    public string MessageStr { get; set; }
    public string ReductedMessage { get; set; }
    public string QuotedMessageID { get; set; }
    public string QuotedMessageStr { get; set; }
    public bool Forwarded { get; set; }
    public string AnsweredByMessageID { get; set; }
    public string Intent { get; set; }
    public string MessageType { get; set; }
    public int? KeyWordID { get; set; }
    public int? KeyWordIDChild { get; set; }
    public string Case { get; set; }
    public string CustomerOrVendor { get; set; }
    public string CustVendID { get; set; }
    public string Alias { get; set; }
    public DateTime? OpenableByDate { get; set; }
    public DateTime? CaducityByDate { get; set; }
    public string Status { get; set; }
    public DateTime? ClosedDate { get; set; }
    /// <summary>
    /// Starts as false, so a message counts as not being an answer until this is set.
    /// </summary>
    public bool? ISThisAnAnswer { get; set; } = false;
}
