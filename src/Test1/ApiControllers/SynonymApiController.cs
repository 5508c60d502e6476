/*
 * Manages a two-level synonym vocabulary. Parent records hold a master synonym with its hashtag,
 * description and language. Child records each hold one synonym linked to a parent by ParentId.
 * For each level, the create, update and delete endpoints validate the body, map the nested
 * request model onto a repository entity and delegate persistence to the matching repository.
 * Update and delete load the row by ID first and answer 404 when it is missing.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Test1.ChatModels;
using Test1.Repositories;

namespace Test1.ApiControllers
{
    /// <summary>
    /// The method name fills the {action} segment, for example api/synonyms/UpdateChildSynonym/7.
    /// That segment is what separates the two PUT routes and the two DELETE routes, whose templates
    /// differ only in parameter name.
    /// </summary>
    [ApiController]
    [Route("api/synonyms/{action}")]
    public class SynonymApiController : ControllerBase
    {
        private readonly SynonymChildRepository _synonymChildRepository;
        private readonly SynonymParentRepository _synonymParentRepository;

        public SynonymApiController(SynonymChildRepository synonymChildRepository, SynonymParentRepository synonymParentRepository)
        {
            _synonymChildRepository = synonymChildRepository;
            _synonymParentRepository = synonymParentRepository;
        }

        [HttpPost]
        public IActionResult CreateParentSynonym([FromBody] ParentSynonymModel newParentSynonym)
        {
            // All four text fields must be non-blank. HashtagId is an int, so it is not checked
            // and becomes 0 when omitted.
            if (string.IsNullOrWhiteSpace(newParentSynonym.MasterSynonym) ||
                string.IsNullOrWhiteSpace(newParentSynonym.Hashtag) ||
                string.IsNullOrWhiteSpace(newParentSynonym.Description) ||
                string.IsNullOrWhiteSpace(newParentSynonym.Language))
            {
                return BadRequest("Please provide values for all fields");
            }

            // AddedBy is fixed to "Teacher". The AddedBy value carried by ParentSynonymModel is
            // not read, and TimeStamp uses the server's local time.
            var parentSynonym = new SynonymParent
            {
                MasterSynonym = newParentSynonym.MasterSynonym,
                Hashtag = newParentSynonym.Hashtag,
                HashTagId = newParentSynonym.HashtagId,
                Description = newParentSynonym.Description,
                Language = newParentSynonym.Language,
                AddedBy = "Teacher",
                TimeStamp = DateTime.Now
            };

            _synonymParentRepository.Add(parentSynonym);
            return Ok("Parent synonym created successfully");
        }
        [HttpPost]
        public IActionResult CreateChildSynonym([FromBody] ChildSynonymModel newChildSynonym)
        {
            // Only the synonym text is checked. ParentId is stored as sent, and becomes 0 when
            // omitted.
            if (string.IsNullOrWhiteSpace(newChildSynonym.ChildSynonym))
            {
                return BadRequest("Please provide a value for ChildSynonym");
            }


            var childSynonym = new SynonymChild
            {
                Synonym = newChildSynonym.ChildSynonym,
                ParentId = newChildSynonym.ParentId,
                AddedBy = "Teacher",
                TimeStamp = DateTime.Now
            };

            _synonymChildRepository.Add(childSynonym);
            return Ok("Child synonym created successfully");
        }

        [HttpPut("{parentId}")]
        public IActionResult UpdateParentSynonym(int parentId, [FromBody] ParentSynonymModel updatedParentSynonym)
        {
            // The same four-field rule as create applies, and it is checked before the lookup.
            if (string.IsNullOrWhiteSpace(updatedParentSynonym.MasterSynonym) ||
                string.IsNullOrWhiteSpace(updatedParentSynonym.Hashtag) ||
                string.IsNullOrWhiteSpace(updatedParentSynonym.Description) ||
                string.IsNullOrWhiteSpace(updatedParentSynonym.Language))
            {
                return BadRequest("Please provide values for all fields");
            }

            var existingParentSynonym = _synonymParentRepository.GetById(parentId);
            if (existingParentSynonym == null)
            {
                return NotFound("Parent synonym not found");
            }

            // Update the existing parent synonym properties
            existingParentSynonym.MasterSynonym = updatedParentSynonym.MasterSynonym;
            // AddedBy and TimeStamp are not touched, so they keep their values from creation.
            existingParentSynonym.Hashtag = updatedParentSynonym.Hashtag;
            existingParentSynonym.HashTagId = updatedParentSynonym.HashtagId;
            existingParentSynonym.Description = updatedParentSynonym.Description;
            existingParentSynonym.Language = updatedParentSynonym.Language;

            _synonymParentRepository.Update(existingParentSynonym);
            return Ok("Parent synonym updated successfully");
        }
        [HttpPut("{childId}")]
        public IActionResult UpdateChildSynonym(int childId, [FromBody] ChildSynonymModel updatedChildSynonym)
        {
            if (string.IsNullOrWhiteSpace(updatedChildSynonym.ChildSynonym))
            {
                return BadRequest("Please provide a value for ChildSynonym");
            }

            var existingChildSynonym = _synonymChildRepository.GetById(childId);
            if (existingChildSynonym == null)
            {
                return NotFound("Child synonym not found");
            }

            // Update the existing child synonym properties
            existingChildSynonym.Synonym = updatedChildSynonym.ChildSynonym;
            // Changing ParentId moves the child under another parent.
            existingChildSynonym.ParentId = updatedChildSynonym.ParentId;
            

            // The entity passed here is the instance loaded by GetById, with its fields
            // overwritten.
            _synonymChildRepository.Update(existingChildSynonym);
            return Ok("Child synonym updated successfully");
        }
        [HttpDelete("{parentId}")]
        public IActionResult DeleteParentSynonym(int parentId)
        {
            // A missing ID gives 404 and nothing is deleted.
            var parentSynonymToDelete = _synonymParentRepository.GetById(parentId);
            if (parentSynonymToDelete == null)
            {
                return NotFound("Parent synonym not found");
            }

            _synonymParentRepository.Delete(parentSynonymToDelete);
            return Ok("Parent synonym deleted successfully");
        }
        [HttpDelete("{childId}")]
        public IActionResult DeleteChildSynonym(int childId)
        {
            // A missing ID gives 404 and nothing is deleted.
            var childSynonymToDelete = _synonymChildRepository.GetById(childId);
            if (childSynonymToDelete == null)
            {
                return NotFound("Child synonym not found");
            }

            _synonymChildRepository.Delete(childSynonymToDelete);
            return Ok("Child synonym deleted successfully");
        }

        /// <summary>
        /// These request models are nested in the controller and bound from the JSON body.
        /// HashtagId here maps to the entity's HashTagId.
        /// </summary>
        public class ParentSynonymModel
        {
            public string MasterSynonym { get; set; }
            public string Hashtag { get; set; }
            public string AddedBy { get; set; }
            public int HashtagId { get; set; }
            public string Description { get; set; }
            public string Language { get; set; }
        }

        /// <summary>
        /// A child request carries only the synonym text and the ID of its parent.
        /// </summary>
        public class ChildSynonymModel
        {
            public string ChildSynonym { get; set; }
            public int ParentId { get; set; }
        }
    }
}
