/*
 * Holds one synonym row numbered under a parent, carrying both the ParentId and a Parent reference
 * to the SynonymParent.
 */
namespace Test1.ChatModels;

public class SynonymChild
{
    public int Id { get; set; }
    public int ParentId { get; set; }
    public int Row { get; set; }
    public string Synonym { get; set; }
    public string MessageID { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
    public SynonymParent Parent { get; set; }
}
