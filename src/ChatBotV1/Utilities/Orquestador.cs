/*
 * Routes an incoming chat message to a data source chosen by a stored keyword and builds the
 * reply. ProcessMessage matches the message's words against the keyword repository and looks up
 * the sender among phone records. Only for customers or vendors does it branch on the keyword's
 * data source. The system branch asks the shipment service about the keyword and records each
 * returned reference as a variable and a context behavior; for information requests it also
 * gathers matching chatbot phrases and sends them over WhatsApp. Other branches open a web search,
 * query a Bing chat client, or return fixed status strings.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using BingChat;
using ChatBotV1.Repositories;
using ChatBotV1.Services;
using Test1.ChatModels;
using Test1.Interfaces;
using Test1.Models;
using Test1.Repositories;

namespace ChatBotV1.Utilities
{
    public class Orquestador
    {
        private readonly IMessageFilter _messageFilter;
        private readonly ITeacherService _teacherService;
        private readonly KeywordsRepository _keywordsRepository;
        private readonly PhoneModelsRepository _phoneModelsRepository;
        private readonly BehaviorsRepository _behaviorsRepository;
        private readonly VariableActionsRepository _variablesRepository;
        private readonly CheckShipmentsHistoryModelRepository _checkShipmentsHistoryModelRepository;
        private readonly ChatbotPhrasesRepository _chatbotPhrasesRepository;
        private readonly AppDbContext _context;
        // The loops below share one DbContext, which takes one operation at a time.
        private static readonly ParallelOptions OneAtATime = new() { MaxDegreeOfParallelism = 1 };
        
      /// <summary>
      /// Stores the injected dependencies without null checks, so a missing one only surfaces when
      /// ProcessMessage first uses it.
      /// </summary>
      public Orquestador(AppDbContext context, IMessageFilter messageFilter, ITeacherService teacherService, KeywordsRepository keywordsRepository, PhoneModelsRepository phoneModelsRepository, BehaviorsRepository behaviorsRepository, VariableActionsRepository variablesRepository, CheckShipmentsHistoryModelRepository checkShipmentsHistoryModelRepository, ChatbotPhrasesRepository chatbotPhrasesRepository)
        {
            _context = context;
            _messageFilter = messageFilter;
            _teacherService = teacherService;
            _phoneModelsRepository = phoneModelsRepository;
            _keywordsRepository = keywordsRepository;
            _behaviorsRepository = behaviorsRepository;
            _variablesRepository = variablesRepository;
            _checkShipmentsHistoryModelRepository = checkShipmentsHistoryModelRepository;
            _chatbotPhrasesRepository = chatbotPhrasesRepository;
        }

        /// <summary>
        /// Returns a fixed status string, the collected phrase text, the chat client's answer or
        /// the original message, depending on which branch ends the call.
        /// </summary>
        public async Task<string> ProcessMessage(string message, ChatRequest request)
        {
             var response = "";
             // Splitting on single spaces keeps empty entries, so two spaces in a row yield an
             // empty word; Split always returns at least one element, so the loop body runs at
             // least once.
             var words = message.Split(' ');

             foreach (var word in words)
             {
                 // The full keyword list is loaded on each pass and matched by exact,
                 // case-sensitive equality; a word with no match ends the call at once with a
                 // fixed reply.
                 var keyword = (await _keywordsRepository.GetAllAsync())
                     .FirstOrDefault(e=>e.Keyword == word);
           
                  if (keyword == null)
                  {
                      return "phrase not found";
                  }

                  var intent = keyword.Intent;
                  var whereToGet = keyword.WhereToGet;

                  // The sender matches by phone number or by the group ID rendered as text, so a
                  // group ID of 42 matches an Identification of "42"; with several matches the
                  // first in repository order wins.
                  var user = (await _phoneModelsRepository.GetAllAsync())
                      .FirstOrDefault(e => e.Identification == request.PhoneNumber 
                                   || e.Identification == request.GroupID.ToString());

                  // Anyone who is neither customer nor vendor, including an unknown sender, skips
                  // the switch and falls through to the break below.
                  if (user is { IsCustomer: true } || user is { IsVendor: true })
                  {
                   switch (whereToGet)
                   {
                       case DataSource.SystemOnly:
                           try
                           {
                               // The keyword's text is the only value sent to the shipment lookup;
                               // any exception here or in the loops below, including repository
                               // and send failures, is turned into a fixed error string.
                               var references = await MessageSenderService.CheckShipmentsForUser(request, new MessageSenderService.ReferenceItemtParameters(){ValuesList = new[] {keyword.Keyword}});

                               if (references != null)
                               {
                                   // Results are processed only for at most three shipments; with
                                   // four or more, nothing is stored or sent and the empty
                                   // response is returned.
                                   if (references.Length <= 3)
                                   {
                                       // With OneAtATime these bodies run one after another, so 2
                                       // shipments with 3 items each mean 6 sequential passes.
                                       await Parallel.ForEachAsync(references, OneAtATime, async (shipment, _) =>
                                       { 
                                           await Parallel.ForEachAsync(shipment.items, OneAtATime, async (item, _) =>
                                           {
                                               // Each item reference becomes a variable keyed by
                                               // its hash tag, e.g. reference ABC gives #ABC.
                                               // AddedBy is "Teacher" only when isTeacher is true;
                                               // null or false uses the username, because ?? binds
                                               // tighter than the conditional operator.
                                               var newKeyword = new VariableAction()
                                               {
                                                   ActionType = ActionType.AddNextWord,
                                                   VariableType = VariableType.OriginAndAnswer,
                                                   Variable = item.reference,
                                                   whoCanReceiveResponse = WhoCanReceiveResponse.Everybody,
                                                   HashTag =  "#" + item.reference ,
                                                   AddedBy = request.isTeacher ?? false ? "Teacher" : request.Username,
                                                   TimeStamp = DateTime.Now,
                                                   WordType = WordType.Variable
                                               };
                               
                                               // Looking up by hash tag stores each reference once;
                                               // when one already exists, that stored object rather
                                               // than the new one is linked into the behavior
                                               // below.
                                               var existingKeyword = _variablesRepository.GetAll().FirstOrDefault(e=>e.HashTag == newKeyword.HashTag);
                                               if (existingKeyword == null)
                                               {
                                                   _variablesRepository.Add(newKeyword);
                                               }
                        
                                               // The behavior ties the reference to this sender and
                                               // message; it stays active for seven days and
                                               // carries an off-until time four hours ahead, both
                                               // from the local clock.
                                               var newBehavior = new Behavior()
                                               {
                                                   Type = BehaviorType.Context,
                                                   KeyWord = existingKeyword ?? newKeyword,
                                                   KeyWordValue = "(the reference found)",
                                                   OffUntil = DateTime.Now.AddHours(4),
                                                   GroupID = request.GroupID,
                                                   PhoneID = user.Id,
                                                   IDMessage = request.MessageID,
                                                   AddedBy = request.isTeacher ?? false ? "Teacher" : request.Username,
                                                   Active = true,
                                                   ActiveUntil = DateTime.Now.AddDays(7),
                                                   TimeStamp = DateTime.Now
                                               };
                               
                                               // A behavior is added only if none already has the
                                               // same type, keyword and phone record.
                                               if (_behaviorsRepository.GetAll().FirstOrDefault(e => e.Type == newBehavior.Type && e.KeyWord == newBehavior.KeyWord && e.PhoneID == newBehavior.PhoneID) == null)
                                               {
                                                   _behaviorsRepository.Add(newBehavior);
                                               }

                                               switch (intent)
                                               {
                                                   case IntentionType.RequestInformation:
                                                       // The item's current status is captured so stored
                                                       // history entries can be compared against it.
                                                       var oldStatus = item.statusDescription;

                                                       // Every reference in every stored history record is
                                                       // checked, not only ones for this item; each whose
                                                       // status differs appends all phrases containing the
                                                       // matched word, so the same phrases can be appended
                                                       // many times.
                                                       await Parallel.ForEachAsync(await _checkShipmentsHistoryModelRepository.GetAllAsync(), OneAtATime, async (historyItem, _) =>
                                                       {
                                                           await Parallel.ForEachAsync(historyItem.References, OneAtATime, async (reference, _) =>
                                                           {
                                                               if (reference.statusDescription != oldStatus)
                                                               {
                                                                   // Each phrase is prefixed with a space, so phrases
                                                                   // "hi" and "bye" build " hi bye".
                                                                   foreach (var phrase in (await _chatbotPhrasesRepository.GetAllAsync()).Where(e=>e.DeconstructedFrase.Contains(word)))
                                                                   {
                                                                       response = response + " " + phrase.FraseText;
                                                                   }
                                                               }
                                                           });
                                                       });

                                                       // The reply goes to the phone number, or to the
                                                       // group ID as text when there is no number. response
                                                       // is shared by all items and never cleared, so each
                                                       // send carries every phrase gathered so far in this
                                                       // call.
                                                       var whatsappRequest = new MessageSenderService.RequestWhatsappModel()
                                                       {
                                                           Number = request.PhoneNumber ?? request.GroupID.ToString(),
                                                           Message = response
                                                       };
                                                       // A fresh API token is requested before every send.
                                                       var token = await MessageSenderService.GenerateApiToken();

                                                       await MessageSenderService.SendMessageToWhatsapp(whatsappRequest, token);

                                                       break;
                                                   // The remaining intents add nothing beyond the
                                                   // variable and behavior records written above.
                                                   case IntentionType.ConfirmInformation:
                              
                                                       break;
                                                   case IntentionType.RequestHelp:
                              
                                                       break;
                                                   case IntentionType.ConfirmHelp:
                              
                                                       break;
                                                   case IntentionType.RejectHelp:
                              
                                                       break;
                                                   case IntentionType.PerformTask:
                              
                                                       break;
                                                   case IntentionType.Others:
                              
                                                       break;
                                               }
                                           }); 
                                       }); 
                                   }
                               }

                               // Reached after all items are handled, or directly when the lookup
                               // returned null or too many shipments; the value may be empty.
                               return response;
                           }
                           catch
                           {
                               return "whatsapp api not working";
                           }
                       case DataSource.Google:
                           // The whole message, not only the matched word, is URL-encoded into the
                           // query and opened by the system shell's default handler; the method
                           // then leaves the loop and returns the message unchanged.
                           var searchUrl = "https://www.google.com/search?q=" + HttpUtility.UrlEncode(message);
                           Process.Start(new ProcessStartInfo(searchUrl) { UseShellExecute = true });
                           break;
                       case DataSource.ChatGPT:
                           var options = new BingChatClientOptions
                           {
                               Tone = BingChatTone.Creative
                           };
                           // A new client is built on each call, and its answer to the full
                           // message becomes the reply.
                           var client = new BingChatClient(options);
                           return await client.AskAsync(message);
                       case DataSource.SystemAndClientProvider:
                           break;
                       default:
                           // Any other data-source value ends the call with this fixed text,
                           // trailing space included.
                           return "data source is unknown ";
                   }
                  }

                  // This break leaves the foreach after the first word, so only words[0] is ever
                  // matched.
                  break;
             }

          // Reached for senders who are not customers or vendors, and after the search and
          // client-provider branches, returning the input unchanged.
          return message;
        }
    }
}
