/*
 * Defines one master synonym with its hashtag given both as text and as HashTagId, plus
 * description, language and message id.
 */
namespace Test1.ChatModels;

public class SynonymParent
{
    public int Id { get; set; }
    public string MasterSynonym { get; set; }
    public string Hashtag { get; set; }
    public int HashTagId { get; set; }
    public string Description { get; set; }
    public string Language { get; set; }
    public string MessageID { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
}
