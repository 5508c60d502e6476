/*
 * Receives an incoming chat message and either answers it or reports it, depending on whether the
 * sender is registered and allowed to interact. The phone number is normalized first and then
 * matched against stored identifications. An allowed message goes through the reducer, whose
 * result decides whether it is ignored. The reducer also supplies the reduced message, the ignored
 * values and the extracted variables that the responder uses to build the reply. A sender that is
 * unknown or blocked is reported to the teacher service and sent a WhatsApp notice instead.
 */
using ChatBotV1.Services;
using Microsoft.AspNetCore.Mvc;
using Test1.ChatModels;
using Test1.Interfaces;
using Test1.Models;
using Test1.Repositories;
using Test1.Utilities;

namespace Test1.ApiControllers
{

    [ApiController]
    [Route("api/chat")]
    public class ChatController : ControllerBase
    {
        /// <summary>
        /// The reducer always runs before the responder on an allowed message; the responder gets
        /// its message and variables only from the reducer's result.
        /// </summary>
        private Reducer _reducer;
        private Achichincle _achichincle;
        private readonly AppDbContext _context;
        private readonly ITeacherService _teacherService;
        private readonly PhoneModelsRepository _phoneModelsRepository;
        public ChatController(Reducer reducer,AppDbContext context, Achichincle achichincle, ITeacherService teacherService, PhoneModelsRepository phoneModelsRepository)
        {
            _context=context;
            _reducer = reducer;
            _achichincle= achichincle;
            _phoneModelsRepository = phoneModelsRepository;
            _teacherService = teacherService;
        }
        [HttpPost]
        public async Task<IActionResult> PostAsync([FromBody] ChatRequest request)
        {
            // Turning '+' into a space and trimming makes "+5215550000" compare as "5215550000"; a
            // null number stays null because of the null-conditional call.
            request.PhoneNumber = request.PhoneNumber?.Replace('+',' ').Trim();
            // The lookup key depends on conversation type: one-to-one chats match on the phone
            // number and groups on GroupID as text. The pattern binds only when a row exists, so
            // both a missing row and AllowInteraction false fall to the else branch. If
            // identifications repeat, FirstOrDefault takes the first match.
            if (_context.PhoneModels.Where(e=>e.Identification == (request.ConversationType==ConversationType.OneToOne?request.PhoneNumber:request.GroupID.ToString())).Select(e=>new {e.AllowInteraction,id = e.Id}).FirstOrDefault() is { } phoneModel && phoneModel.AllowInteraction)
            {
                var received = await _reducer.ReducerMessageProcessor(request);

                // An ignored message returns before any reply is built, so the responder never
                // sees it.
                if (received.MessageIgnored)
                {
                    return Ok("Ignored");
                }
                switch (request.ConversationType)
                {
                    case ConversationType.OneToOne:
                        var answer = await _achichincle.ProcessMessageAsync(received.Message, request,received.ignoredValues, received.extractedVariables);
                        return Ok(answer);

                    case ConversationType.Group:
                        // In a group, messages flagged as from a local user are answered only when
                        // they mention the bot. Messages without the flag are passed to the
                        // responder directly.
                        if (request.isLocalUser==true)
                        {

                            // The mention check reads the raw request text, lowered for a
                            // case-insensitive match, not the reducer's output.
                            if (request.Message.ToLower().Contains("@chatbot"))
                            {
                                var answerGroup = await _achichincle.ProcessMessageAsync(received.Message, request, received.ignoredValues, received.extractedVariables);
                                return Ok(answerGroup);
                            }
                            else
                            {
                                return Ok("Ignored");
                            }
                        }
                        else
                        {
                            var answerLocal = await _achichincle.ProcessMessageAsync(received.Message, request, received.ignoredValues, received.extractedVariables);
                            return Ok(answerLocal);
                        }


                    // Any other conversation type echoes the incoming text back as the reply.
                    default:
                        return Ok(new ChatResponse { Reply = request.Message });
                }
            }
            else // identification of number not found, or interaction not allowed
            {
                // The teacher is notified before the token is generated, because sending the
                // notice needs the token.
                _teacherService.ReportToTeacher(request, request.Message, ReportType.UnAuthorized);
                var token = await MessageSenderService.GenerateApiToken();
                MessageSenderService.RequestWhatsappModel model = new MessageSenderService.RequestWhatsappModel
                {
                    Message = "we will request authorization to respond",
                    Number = request.PhoneNumber ?? request.GroupID.ToString()
                };
                await MessageSenderService.SendMessageToWhatsapp(model, token);
                return Ok(model.Message);
            }

        }
    }
} 
