/*
 * Logs one report about a phone with its ReportType and added date. TeacherController filters
 * these by type and picks the newest one per phone.
 */
namespace Test1.ChatModels;

public class TeachersReport
{
    public int Id { get; set; }
    public string? Username { get; set; }
    public string Phone { get; set; }
    public int? MessageID { get; set; }
    public string? MessageSubject { get; set; }
    public ReportType Type { get; set; }
    public DateTime AddedDate { get; set; }
    public ConversationType? ConversationType { get; set; }
}
