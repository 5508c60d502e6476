/*
 * Wraps the keyword records that TeacherController.KeyWords loads for its view.
 */
namespace Test1.ChatModels;

public class KeyWordsViewModel
{
    public IEnumerable<KeywordsParentMagicSecret> KeyWords { get; set; }
}
