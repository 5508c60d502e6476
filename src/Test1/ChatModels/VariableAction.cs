/*
 * Defines one variable action with an int Action, optional ActionType and VariableType enums, the
 * variable text, its recipients, a hashtag and a WordType. Behavior references it as its keyword.
 */
namespace Test1.ChatModels;

public class VariableAction
{
    public int Id { get; set; }
    public int Action { get; set; }
    public ActionType? ActionType { get; set; }
    public VariableType? VariableType { get; set; }
    public string Variable { get; set; }
    public WhoCanReceiveResponse whoCanReceiveResponse { get; set; }
    public string HashTag { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
    public WordType WordType { get; set; }
}
