/*
 * Holds one hashtag variable definition. Its word type, action, variable type and recipients are
 * all plain strings, unlike the enum-typed members of VariableAction.
 */
namespace Test1.ChatModels;

public class HashtagVariable
{
    public int Id { get; set; }
    public string WordType { get; set; }
    public string Action { get; set; }
    public string VariableType { get; set; }
    public string Variable { get; set; }
    public string WhoCanReceiveResponse { get; set; }
    public string HashTag { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
}
