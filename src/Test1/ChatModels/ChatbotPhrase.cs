/*
 * Stores one phrase typed by FraseType, with its deconstructed form, the expected response, a
 * numeric language code and audit fields.
 */
namespace Test1.ChatModels;

public class ChatbotPhrase
{
    public int Id { get; set; }
    public FraseType FraseType { get; set; }
    public string FraseText { get; set; }
    public string DeconstructedFrase { get; set; }
    public string ExpectedResponse { get; set; }
    public int Language { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
}
