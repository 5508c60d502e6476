/*
 * Saves a TeachersReport about a chat request. For unauthorized senders it then asks for
 * authorization over WhatsApp through MessageSenderService, blocking on each async call so the
 * method stays synchronous.
 */
using ChatBotV1.Services;
using Test1.ChatModels;
using Test1.Interfaces;
using Test1.Repositories;

namespace Test1.Services;

public class TeacherService : ITeacherService
{
    private readonly TeacherReportsRepository _teacherReportsRepository;
    private readonly PhoneModelsRepository _phoneModelsRepository;

    public TeacherService(TeacherReportsRepository teacherReportsRepository, PhoneModelsRepository phoneModelsRepository)
    {
        _teacherReportsRepository = teacherReportsRepository;
        _phoneModelsRepository = phoneModelsRepository;
    }

    // Callers do not await it, so its work is done before it returns.
    public void ReportToTeacher(ChatRequest request, string message, ReportType type)
    {
        // One-to-one chats are filed under the phone number, and any other conversation type is
        // filed under the group id.
        var phone = request.ConversationType == ConversationType.OneToOne ? request.PhoneNumber : request.GroupID.ToString();

        _teacherReportsRepository.Add(new TeachersReport
        {
            Username = request.Username,
            Phone = phone,
            MessageID = request.MessageID,
            MessageSubject = message,
            Type = type,
            AddedDate = DateTime.Now,
            ConversationType = request.ConversationType
        });

        if (type == ReportType.UnAuthorized)
        {
            // A fresh API token is fetched for every unauthorized report, because the
            // authorization request below needs it.
            var token = MessageSenderService.GenerateApiToken().GetAwaiter().GetResult();
            var model = new MessageSenderService.RequestWhatsappModel { Number = phone, Message = message };
            MessageSenderService.AskForAuthorization(_phoneModelsRepository, model, token, request).GetAwaiter().GetResult();
        }
    }
}
