/*
 * Stores one question text with its message id and original message. TeacherController lists these
 * as JSON and deletes them by id.
 */
namespace Test1.ChatModels;

public class SmallQuestion
{
    public int Id { get; set; }
    public string? Question { get; set; }
    public int? MessageID { get; set; }
    public string? Language { get; set; }
    public string? AddedBy { get; set; }
    public string OriginalMessage { get; set; }
    public DateTime TimeStamp { get; set; }
}
