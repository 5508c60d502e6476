/*
 * Describes one stored behavior record. It holds a BehaviorType, optional time limits, optional
 * group, phone and message ids, and a keyword given both as a VariableAction reference and as a
 * nullable id with a text value.
 */
using Test1.ChatModels;

namespace Test1.ChatModels;

public class Behavior
{
    public int Id { get; set; }
    public string IDFolio { get; set; }
    public BehaviorType Type { get; set; }
    public DateTime? OffUntil { get; set; }
    public DateTime? ToDoTime { get; set; }
    public int? GroupID { get; set; }
    public int? PhoneID { get; set; }
    public int? IDMessage { get; set; }
    public VariableAction KeyWord { get; set; }
    public int? KeyWordId { get; set; }
    public string KeyWordValue { get; set; }
    public string AddedBy { get; set; }
    public bool? Active { get; set; }
    public DateTime? ActiveUntil { get; set; }
    public DateTime TimeStamp { get; set; }
}
