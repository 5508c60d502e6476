/*
 * Stores one master phrase with its reduced and deconstructed forms and word lists. Unlike the
 * keyword child phrase, Row and MessageID are nullable ints here.
 */
namespace Test1.ChatModels;

public class MasterPhrases
{
    public int Id { get; set; }
    public int? Row { get; set; }
    public string Frase { get; set; }
    public string ReducedFrase { get; set; }
    public string IgnoredWords { get; set; }
    public string PickedWords { get; set; }
    public string DeconstructedFrase { get; set; }
    public int? MessageID { get; set; }
    public string SpecialProcess { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
}
