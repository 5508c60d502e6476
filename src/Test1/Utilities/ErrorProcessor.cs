/*
 * Reports an exception to the teacher. Each call opens a fresh scope from the provider given to
 * Initialize, resolves ITeacherService there and files an Error report holding the exception
 * message.
 */
using Microsoft.Extensions.DependencyInjection;
using Test1.ChatModels;
using Test1.Interfaces;

namespace Test1.Utilities;

public static class ErrorProcessor
{
    private static IServiceProvider _serviceProvider;

    public static void Initialize(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public static Task CreateReportForTeacher(ChatRequest request, Exception exception)
    {
        using var scope = _serviceProvider.CreateScope();
        scope.ServiceProvider.GetRequiredService<ITeacherService>().ReportToTeacher(request, exception.Message, ReportType.Error);
        return Task.CompletedTask;
    }
}
