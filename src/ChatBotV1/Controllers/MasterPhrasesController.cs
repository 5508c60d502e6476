/*
 * Serves a GET endpoint under api/masterPhrases/{action} that returns every row GetAllAsync yields
 * from the master phrases repository.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Test1.ChatModels;
using Test1.Repositories;

namespace ChatBotV1.Controllers
{
    [Route("api/masterPhrases/{action}")]
    [ApiController]
    public class MasterPhrasesController : ControllerBase
    {
        private readonly MasterPhrasesRepository _masterPhrasesRepository;

        public MasterPhrasesController(MasterPhrasesRepository masterPhrasesRepository)
        {
            _masterPhrasesRepository = masterPhrasesRepository;
        }

        [HttpGet]
        public async Task<IQueryable<MasterPhrases>> GetMasterPhrasesList()
        {
            // The IQueryable is returned as is, so it is enumerated while the framework serializes
            // the response rather than inside this method.
            var result = await _masterPhrasesRepository.GetAllAsync();

            return result;
        }        
    }
}
