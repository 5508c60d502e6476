/*
 * Pairs phone records with teacher reports so that a single view receives both.
 */
using Test1.ChatModels;

namespace ChatBotV1.ViewModels;

public class PhoneViewModel
{
    public IEnumerable<PhoneModel> phoneModels { get; set; }
    public IEnumerable<TeachersReport> teachersReports { get; set; }
}
