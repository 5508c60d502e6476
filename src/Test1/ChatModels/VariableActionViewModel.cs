/*
 * Wraps the variable actions that TeacherController.VariableActions shows.
 */
namespace Test1.ChatModels;

public class VariableActionViewModel
{
    public IEnumerable<VariableAction> VariableActions { get; set; }
}
