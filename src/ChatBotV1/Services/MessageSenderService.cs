/*
 * Sends WhatsApp messages and shipment lookups through an external HTTP API, sharing a static base
 * address and a service provider that Initialize sets; Initialize must run before
 * CheckShipmentsForUser needs the provider. SendAsyncResponseToUser and CheckShipmentsForUser
 * fetch a token from GenerateApiToken themselves, while SendMessageToWhatsapp and
 * AskForAuthorization take the token from the caller and put it in the query string.
 * CheckShipmentsForUser also stores each successful reply through a repository resolved from that
 * provider.
 */
using Microsoft.Extensions.DependencyInjection;
using NuGet.Protocol;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Test1.ChatModels;
using Test1.Repositories;
using Test1.Utilities;

namespace ChatBotV1.Services
{
    public static class MessageSenderService
    {
        /// <summary>
        /// Body posted to the message endpoint: Number is the destination and Message the text, and
        /// both default to empty strings.
        /// </summary>
        public class RequestWhatsappModel
        {
            public string Number { get; set; } = string.Empty;
            public string Message { get; set; } = string.Empty;
        }
        public class RequestApiTokenModel
        {
            public int Entity { get; set; }
            public string User { get; set; } = string.Empty;
            public string Password { get; set; } = string.Empty;
        }

        /// <summary>
        /// Default base address. Initialize replaces it with the configured
        /// MessageSenderService:apiUrl value when one is present, and every HttpClient in this
        /// class uses it.
        /// </summary>
        public static string apiUrl = @"https://test.dorlavex.com/";
        public static readonly string baseUrl = @"http://chatbotadmin.dorlavex.com/";

        public class ReferenceItem
        {
            public int Id { get; set; }
            public string? reference { get; set; }
            public string? statusDescription { get; set; }
            public DateTime? date { get; set; }
            public string? dateType { get; set; }
            public string? logisticsPosition { get; set; }
            public DateTime? eta { get; set; }
            public bool indicator { get; set; }
        }
        public class ReferenceRoot
        {
            public ReferenceItem[]? items { get; set; }
        }
        public class ReferenceItemtParameters
        {
            public int IdEntity { get; set; } = 2;
            public int IdModule { get; set; } = 15;
            public string? TokenKey { get; set; }
            public string? User { get; set; }
            public string[]? ValuesList { get; set; }
            public string ExpectedResponse { get; set; } = "Status";
        }

        /// <summary>
        /// Root provider used to create scopes in CheckShipmentsForUser. It stays null until
        /// Initialize runs, and that method dereferences it with ! after a successful lookup.
        /// </summary>
        private static IServiceProvider? _serviceProvider;


        public static void Initialize(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            // A missing key keeps the current apiUrl, because the configuration indexer returns
            // null for absent keys.
            apiUrl = serviceProvider.GetRequiredService<IConfiguration>()["MessageSenderService:apiUrl"] ?? apiUrl;
        }

        public static async Task<bool> SendAsyncResponseToUser(ChatRequest request)
        {
            // If GenerateApiToken fails, this token is empty or null and is still sent, because
            // failures there are logged rather than thrown.
            var token = await GenerateApiToken();

            var whatsappRequest = new RequestWhatsappModel
            {
                Message = request.Message,
            };

            // When PhoneNumber is null, the string form of GroupID becomes the destination; for
            // example, GroupID 42 gives "42".
            whatsappRequest.Number = request.PhoneNumber ?? request.GroupID.ToString();

            var response = await SendMessageToWhatsapp(whatsappRequest, token);

            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Exchanges fixed credentials for a token. An error status or an exception is logged and
        /// leaves the result as an empty string, and a successful reply without a token property
        /// yields null from the explicit cast.
        /// </summary>
        public static async Task<string> GenerateApiToken()
        {
            // Create the request to retrieve a token
            var tokenRequest = new RequestApiTokenModel
            {
                User = @"<api-user>",
                Password = @"<api-password>",
                Entity = 2
            };

            using (var client = new HttpClient())
            {
                string token = "";
                try
                {
                    // Set up the client to send a POST request to the API endpoint
                    client.BaseAddress = new Uri(apiUrl);
                    client.DefaultRequestHeaders.Add("Accept", "application/json");
                    var requestBody = JsonConvert.SerializeObject(tokenRequest);
                    var content = new StringContent(requestBody, Encoding.UTF8, "application/json");
                    // The relative path has no leading slash, so it resolves against the base
                    // address's path; the result depends on apiUrl ending with a slash.
                    var response = await client.PostAsync("api/GenerateToken", content);

                    // Check the response status code
                    if (response.IsSuccessStatusCode)
                    {
                        var jObject = JObject.Parse(await response.Content.ReadAsStringAsync());
                        token = (string)jObject["token"];

                        Console.WriteLine("Request succeeded:");
                    }
                    else
                    {
                        // Something else went wrong
                        Console.WriteLine("Request failed with status code: " + response.StatusCode);
                        Console.WriteLine(response.Content);
                    }

                }
                catch (Exception ex)
                {
                    // Handle any exceptions that may occur during the request
                    Console.WriteLine("An error occurred: " + ex.Message);
                }

                return token;
            }
        }

        /// <summary>
        /// Posts one message and returns the raw response without throwing on an error status, so
        /// callers decide from IsSuccessStatusCode; the body is read here only for logging.
        /// </summary>
        public static async Task<HttpResponseMessage> SendMessageToWhatsapp(RequestWhatsappModel request, string token)
        {
            var idEntity = 2;

            Console.WriteLine("Request: " + request.ToJson());

            var client = new HttpClient();

            client.BaseAddress = new Uri(apiUrl);
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            var requestBody = JsonConvert.SerializeObject(request);
            var content = new StringContent(requestBody, Encoding.UTF8, "application/json");

            var response = await client.PostAsync($"/api/Whatsapp/EnviarMensaje?tokenKey={token}&IdEntity={idEntity}", content);
            var responseBody = await response.Content.ReadAsStringAsync();
            Console.WriteLine(response.StatusCode);
            if (response.IsSuccessStatusCode)
            {
                Console.WriteLine("Request succeeded:");
                Console.WriteLine(responseBody);
            }
            else
            {
                // Something else went wrong
                Console.WriteLine("Request failed with status code: " + response.StatusCode);
                Console.WriteLine(responseBody);
            }
            return response;
        }

        /// <summary>
        /// Sends an approval request about request.Number to the phone entry returned by
        /// GetGodFather, then tells the requester to wait only if that first send succeeded; the
        /// method returns the first send's response.
        /// </summary>
        public static async Task<HttpResponseMessage> AskForAuthorization(PhoneModelsRepository phoneModelsRepository, RequestWhatsappModel request, string token, ChatRequest chatRequest)
        {
            var idEntity = 2;

            var god = phoneModelsRepository.GetGodFather();
            // Plus signs become spaces and Trim removes spaces only at the ends, so "+123" becomes
            // "123".
            var number = god?.Identification.Replace('+', ' ').Trim();

            if (number == null)
            {
                // When there is no godfather entry, nothing is sent and a new HttpResponseMessage
                // is returned, whose status defaults to 200 OK.
                return new HttpResponseMessage();
            }

            var whatsappRequest = new RequestWhatsappModel
            {
                Number = number
            };

            // The text gives the requester's number, username, conversation type, channel and the
            // current UTC time, then a link whose last segment is the requester's number without
            // its leading plus.
            whatsappRequest.Message =
                $@"
({request.Number})
 {chatRequest.Username}
 {chatRequest.ConversationType}
 Via {chatRequest.ViaType.ToString()} 
 On {DateTime.UtcNow}" +
                @"

Wants to connect " + baseUrl + @"Teacher/AuthorizationRequest/" + request.Number.Replace('+', ' ').Trim();

            var client = new HttpClient();

            client.BaseAddress = new Uri(apiUrl);
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            var requestBody = JsonConvert.SerializeObject(whatsappRequest);
            var content = new StringContent(requestBody, Encoding.UTF8, "application/json");

            var response = await client.PostAsync($"/api/Whatsapp/EnviarMensaje?tokenKey={token}&IdEntity={idEntity}", content);
            var responseBody = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {
                Console.WriteLine("Ask for authorization message success:");
                Console.WriteLine(responseBody);

                // Notificar al usuario
                var userNumber = new RequestWhatsappModel()
                {
                    Number = request.Number?.Replace('+', ' ').Trim(),
                    Message = @"We're verifying your request. Please wait while we contact IT Support"
                };

                var userRequestBody = JsonConvert.SerializeObject(userNumber);
                var userContent = new StringContent(userRequestBody, Encoding.UTF8, "application/json");
                // The same client and token are reused for the requester's notice, whose outcome
                // is logged only on success and does not affect the returned response.
                var userNotificationResponse = await client.PostAsync($"/api/Whatsapp/EnviarMensaje?tokenKey={token}&IdEntity={idEntity}", userContent);
                var userResponseBody = await userNotificationResponse.Content.ReadAsStringAsync();

                if (userNotificationResponse.IsSuccessStatusCode)
                {
                    Console.WriteLine("Ask for authorization User notification succeeded:");
                    Console.WriteLine(userResponseBody);
                }

            }
            else
            {
                // Something else went wrong
                Console.WriteLine("Ask for authorization Request failed with status code: " + response.StatusCode);
                Console.WriteLine(responseBody);
            }

            return response;
        }

        /// <summary>
        /// Posts parameters.ValuesList to the reference search, records the raw reply in the
        /// shipment history, and returns the parsed array. Any exception, including the one thrown
        /// for a non-success status, goes to ErrorProcessor.CreateReportForTeacher, and the method
        /// then returns an empty array.
        /// </summary>
        public static async Task<ReferenceRoot[]?> CheckShipmentsForUser(ChatRequest request, ReferenceItemtParameters parameters)
        {
            try
            {
                var client = new HttpClient();

                client.BaseAddress = new Uri(apiUrl);
                client.DefaultRequestHeaders.Add("Accept", "application/json");

                // Only ValuesList comes from the caller, and a null list is sent as an empty
                // array; the token is fetched on every call and the other fields are fixed.
                var parametersInfo = new ReferenceItemtParameters
                {
                    TokenKey = await GenerateApiToken(),
                    IdEntity = 2,
                    IdModule = 15,
                    User = request.Username ?? "Unknown",
                    ExpectedResponse = "Status",
                    ValuesList = parameters.ValuesList?.ToArray() ?? Array.Empty<string>()
                };

                var requestBody = JsonConvert.SerializeObject(parametersInfo);
                var content = new StringContent(requestBody, Encoding.UTF8, "application/json");

                HttpResponseMessage response = await client.PostAsync("api/ReferenceSearch/Info", content);
                var responseBody = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    var result = JsonConvert.DeserializeObject<ReferenceRoot[]>(responseBody);

                    // The repository is resolved from a new scope that is disposed at the end of
                    // this block, and this line throws if Initialize has not set the provider.
                    using var scope = _serviceProvider!.CreateScope();
                    var checkShipmentsHistoryModelRepository = scope.ServiceProvider.GetRequiredService<CheckShipmentsHistoryModelRepository>();
                    // References flattens every root's items into one array; a null result or a
                    // root with null items throws here, and the catch below handles it.
                    var checkShipmentsHistoryModel = new CheckShipmentsHistoryModel
                    {
                        Date = DateTime.Now,
                        ResponseMessage = responseBody,
                        Sender = request.Username ?? "Unknown",
                        Type = ApiResponseType.CheckShipment,
                        Identification = request.PhoneNumber ?? request.GroupID.ToString(),
                        References = result!.SelectMany(e => e.items!).ToArray()
                    };

                    checkShipmentsHistoryModelRepository.Add(checkShipmentsHistoryModel);

                    return result;
                }


                // Something else went wrong
                throw new Exception("Whatsapp not working");
            }
            catch (Exception ex)
            {
                // Failures in the request, the parsing, the history save or the non-success throw
                // all arrive here, and afterwards the method falls through to return an empty
                // array.
                await ErrorProcessor.CreateReportForTeacher(request, ex);
            }

            return new ReferenceRoot[] { };
        }
    }
}
