/*
 * Wraps the master words that TeacherController.MasterWords passes to its view.
 */
namespace Test1.ChatModels;

public class MasterWordsViewModel
{
    public IEnumerable<MasterWord> MasterWords { get; set; }
}
