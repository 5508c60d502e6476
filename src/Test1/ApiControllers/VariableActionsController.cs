/*
 * List, create, update and delete endpoints for variable action records, reached through
 * VariableActionsRepository and selected by the {action} route segment. Create, update and delete
 * wrap the repository write in try/catch and turn any exception into a 500 whose body carries the
 * exception message. Update and delete look the row up by ID first and return 404 when it is
 * absent.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Test1.ChatModels;
using Test1.Repositories;

namespace Test1.ApiControllers
{
    [ApiController]
    [Route("api/variableActions/{action}")]
    public class VariableActionsController : ControllerBase
    {
        private readonly VariableActionsRepository _variableActionsRepository;

        public VariableActionsController(VariableActionsRepository variableActionsRepository)
        {
            _variableActionsRepository = variableActionsRepository;
        }

        /// <summary>
        /// The method returns the repository's IQueryable directly rather than an IActionResult.
        /// The query is therefore enumerated while the response is serialized, and no status code
        /// other than the default success is chosen here.
        /// </summary>
        [HttpGet]
        public async Task<IQueryable<VariableAction>> GetVariableActions()
        {
            IQueryable<VariableAction> variableActions = await _variableActionsRepository.GetAllAsync();
            return variableActions;
        }

        [HttpPost]
        public IActionResult CreateVariableAction([FromBody] VariableAction variableAction)
        {
            try
            {
                // Copying the fields into a fresh entity means a client-sent Id or TimeStamp is
                // not used. TimeStamp is set to the server's local time.
                var newVariableAction = new VariableAction
                {
                    Action = variableAction.Action,
                    ActionType = variableAction.ActionType,
                    VariableType = variableAction.VariableType,
                    Variable = variableAction.Variable,
                    whoCanReceiveResponse = variableAction.whoCanReceiveResponse,
                    HashTag = variableAction.HashTag,
                    AddedBy = variableAction.AddedBy,
                    WordType = variableAction.WordType,
                    TimeStamp = DateTime.Now,
                };

                _variableActionsRepository.Add(newVariableAction);
                return Ok("Variable Action created successfully");
            }
            catch (Exception ex)
            {
                return StatusCode(500, $"Error creating VariableAction: {ex.Message}");
            }
        }
        [HttpPut("{variableActionId}")]
        public IActionResult UpdateVariableAction(int variableActionId, [FromBody] VariableAction updatedVariableAction)
        {
            // A null body returns 400 before any database access.
            if (updatedVariableAction == null)
            {
                return BadRequest("Invalid data provided for updating VariableAction.");
            }

            // Fetch a VariableAction object from the database using variablActionId
            var dbVariableAction = _variableActionsRepository.GetById(variableActionId);
            if (dbVariableAction == null)
            {
                return NotFound("Variable Action not found.");
            }

            // Update variableAction object from the database with the updated values from updatedVariableAction
            dbVariableAction.Action = updatedVariableAction.Action;
            dbVariableAction.ActionType = updatedVariableAction.ActionType;
            dbVariableAction.VariableType = updatedVariableAction.VariableType;
            dbVariableAction.Variable = updatedVariableAction.Variable;
            dbVariableAction.whoCanReceiveResponse = updatedVariableAction.whoCanReceiveResponse;
            dbVariableAction.HashTag = updatedVariableAction.HashTag;
            dbVariableAction.AddedBy = updatedVariableAction.AddedBy;
            dbVariableAction.WordType = updatedVariableAction.WordType;
            try
            {
                // Only the write is guarded, so a failure here returns 500 with the exception
                // text.
                _variableActionsRepository.Update(dbVariableAction);
                return Ok("Variable action updated successfully.");
            }
            catch (Exception ex)
            {
                return StatusCode(500, $"Error updating VariableAction: {ex.Message}");
            }
        }
        [HttpDelete("{variableActionId}")]
        public IActionResult DeleteVariableAction(int variableActionId)
        {
            try
            {
                // Unlike update, the lookup here is inside the try block, so a failed lookup also
                // yields the 500 message.
                var variableAction = _variableActionsRepository.GetById(variableActionId);
                if (variableAction == null)
                {
                    return NotFound("Variable action was not found");
                }
                _variableActionsRepository.Delete(variableAction);
                return Ok("Variable action was deleted successfully");
            }
            catch (Exception ex)
            {
                return StatusCode(500, $"Error deleting VariableAction: {ex.Message}");
            }
        }
    }
}
