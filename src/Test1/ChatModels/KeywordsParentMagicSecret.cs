/*
 * Defines one parent keyword entry: the keyword and hashtag, an optional message type and folio,
 * and the intent, expected response and data source, with the intent and data source typed as
 * enums. It also carries language and audit fields, and TeacherController.KeyWords lists these
 * entries.
 */
namespace Test1.ChatModels;

public class KeywordsParentMagicSecret
{
    public int Id { get; set; }
    public string? IdFolio { get; set; }
    public MessageType? MessageType { get; set; }
    public string Keyword { get; set; }
    public string Hashtag { get; set; }
    public string Description { get; set; }
    public string Requisites { get; set; }
    public IntentionType Intent { get; set; }
    public string ExpectedResponse { get; set; }
    public DataSource WhereToGet { get; set; }
    public string Language { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
}
