/*
 * Records one API response received for a shipment check. The static using brings ApiResponseType
 * and ReferenceItem from MessageSenderService into scope.
 */
using static ChatBotV1.Services.MessageSenderService;

namespace Test1.ChatModels;

public class CheckShipmentsHistoryModel
{
    public int Id { get; set; }
    public ApiResponseType Type { get; set; }
    public string ResponseMessage { get; set; }
    public DateTime Date { get; set; }
    public string Sender { get; set; }
    public string Identification { get; set; }
    public ReferenceItem[] References { get; set; }
}
