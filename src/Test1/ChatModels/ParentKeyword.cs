/*
 * Holds a parent keyword with every descriptive field as a string, including MessageType, Intent
 * and WhereToGet, which KeywordsParentMagicSecret types as enums.
 */
namespace Test1.ChatModels;

public class ParentKeyword
{
    public int Id { get; set; }
    public string MessageType { get; set; }
    public string Keyword { get; set; }
    public string Hashtag { get; set; }
    public string Description { get; set; }
    public string Requisites { get; set; }
    public string Intent { get; set; }
    public string ExpectedResponse { get; set; }
    public string WhereToGet { get; set; }
    public string Language { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
}
