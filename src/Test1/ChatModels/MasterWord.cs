/*
 * Defines one master word with its entity, MasterWordType, word and description. Id and TimeStamp
 * are nullable, so either can be left unset.
 */
namespace Test1.ChatModels;

public class MasterWord
{
    public int? Id { get; set; }
    public string Entity { get; set; }
    public MasterWordType Type { get; set; }
    public string Word { get; set; }
    public string Description { get; set; }
    public string? Action { get; set; }
    public string? WaitingTime { get; set; }
    public string? Language { get; set; }
    public string? AddedBy { get; set; }
    public DateTime? TimeStamp { get; set; }
}
