/*
 * Create, update and delete endpoints for master word records, with the method name filling the
 * {action} route segment (for example api/masterWords/UpdateMasterWord/5). Each method maps the
 * request body onto a repository entity and hands it to MasterWordsRepository. Update and delete
 * first load the row by ID and return 404 when it is absent.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Test1.ChatModels;
using Test1.Repositories;

namespace Test1.ApiControllers
{
    [ApiController]
    [Route("api/masterWords/{action}")]
    public class MasterWordsController : ControllerBase
    {

        private readonly MasterWordsRepository _masterWordsRepository;

        public MasterWordsController(MasterWordsRepository masterWordsRepository)
        {
            _masterWordsRepository = masterWordsRepository;
        }

        /// <summary>
        /// Copying the fields into a fresh entity means any Id or TimeStamp sent by the client is
        /// not used. TimeStamp is set to the server's local time.
        /// </summary>
        [HttpPost]
        public IActionResult CreateMasterWord([FromBody] MasterWord masterWord)
        {
            // Create a new MasterWord object from the model
            var newMasterWord = new MasterWord
            {
                Entity = masterWord.Entity,
                Type = masterWord.Type,
                Word = masterWord.Word,
                Description = masterWord.Description,
                Action = masterWord.Action,
                WaitingTime = masterWord.WaitingTime,
                Language = masterWord.Language,
                AddedBy = masterWord.AddedBy,
                TimeStamp=DateTime.Now               
            };
            // Add the newMasterWord to the database using the repository
            _masterWordsRepository.Add(newMasterWord);
            return Ok("Master word created successfully");
        }
        [HttpPut("{masterWordId}")]
        public IActionResult UpdateMasterWord(int masterWordId, [FromBody] MasterWord updatedMasterWord)
        {
            // Only Entity and Word are checked for blank values. The check runs before the lookup,
            // so a blank Word returns 400 even for an ID that does not exist.
            if (string.IsNullOrWhiteSpace(updatedMasterWord.Entity) ||
                string.IsNullOrWhiteSpace(updatedMasterWord.Word) )
            {
                return BadRequest("Please provide values for all fields");
            }
            var existingMasterWord = _masterWordsRepository.GetById(masterWordId);
            if (existingMasterWord == null)
            {
                return NotFound("Master Word not found");
            }

            // Update the existing master word properties
            existingMasterWord.Entity = updatedMasterWord.Entity;
            // TimeStamp is not copied, so it keeps the value set when the record was created.
            existingMasterWord.Type = updatedMasterWord.Type;
            existingMasterWord.Word = updatedMasterWord.Word;
            existingMasterWord.Description = updatedMasterWord.Description;
            existingMasterWord.Action = updatedMasterWord.Action;
            existingMasterWord.WaitingTime = updatedMasterWord.WaitingTime;
            existingMasterWord.Language = updatedMasterWord.Language;
            existingMasterWord.AddedBy = updatedMasterWord.AddedBy;


            // The entity passed here is the instance loaded by GetById, with its fields
            // overwritten.
            _masterWordsRepository.Update(existingMasterWord);
            return Ok("Master Word updated successfully");
        }
        [HttpDelete("{masterWordId}")]
        public IActionResult DeleteMasterWord(int masterWordId)
        {
            // Find the master word by Id
            var masterWord = _masterWordsRepository.GetById(masterWordId);
            // A missing ID gives 404 and nothing is deleted.
            if (masterWord == null)
            {
                return NotFound("Master Word was not found");
            }

            // Remove the master word from the database
            _masterWordsRepository.Delete(masterWord);
            return Ok("Master Word was deleted successfuly");
        }
    }
}
