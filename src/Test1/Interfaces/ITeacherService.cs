/*
 * Contract for filing a typed report about a chat request.
 */
using Test1.ChatModels;

namespace Test1.Interfaces;

public interface ITeacherService
{
    void ReportToTeacher(ChatRequest request, string message, ReportType type);
}
