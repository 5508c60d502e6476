/*
 * Lets clients list, add, change and remove phone book entries through PhoneModelsRepository.
 * Changes and removals look the row up by id first and answer 404 when it is absent, so the
 * repository's Update and Delete only ever receive a loaded entity.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Test1.ChatModels;
using Test1.Repositories;

namespace ChatBotV1.Controllers;

[Route("api/[controller]/{action}")]
[ApiController]
public class PhoneModelsController : ControllerBase
{
    private readonly PhoneModelsRepository _phoneModelsRepository;

    public PhoneModelsController(PhoneModelsRepository phoneModelsRepository)
    {
        _phoneModelsRepository = phoneModelsRepository;
    }

    [HttpGet]
    public async Task<IQueryable<PhoneModel>> GetPhoneBook()
    {
        var result = await _phoneModelsRepository.GetAllAsync();

        return result;
    }

    [HttpPut("{id}")]
    public IActionResult UpdatePhoneModel(int id, PhoneModel phoneModel)
    {
        // The stored row is loaded and changed in place rather than replaced by the body, so
        // fields the body does not cover, such as TimeStamp, keep their stored values.
        var model = _phoneModelsRepository.GetById(id);
        if (model == null)
        {
            return NotFound();
        }

        // Update
        model.IsCustomer = phoneModel.IsCustomer;
        model.IsVendor = phoneModel.IsVendor;
        model.IsOther = phoneModel.IsOther;
        model.IsProspect = phoneModel.IsProspect;
        model.IsChatBot = phoneModel.IsChatBot;
        model.IsLocalUser = phoneModel.IsLocalUser;
        model.IsGodFather = phoneModel.IsGodFather;
        model.IndividualOrGroup = phoneModel.IndividualOrGroup;
        model.Identification = phoneModel.Identification;
        model.CustVendorID = phoneModel.CustVendorID;
        // Text fields use ?? so a null in the body keeps the stored value; for example, a body
        // with Entity null leaves Entity unchanged, while the assignments above copy the body's
        // value unconditionally.
        model.Entity = phoneModel.Entity ?? model.Entity;
        model.Description = phoneModel.Description ?? model.Description;
        model.CorreoElectronico = phoneModel.CorreoElectronico ?? model.CorreoElectronico;
        model.AllowInteraction = phoneModel.AllowInteraction;
        model.Active = phoneModel.Active;
        model.Locked = phoneModel.Locked ?? model.Locked;
        model.AddedBy = phoneModel.AddedBy ?? model.AddedBy;
        // BotPhone is copied as given, like the flags, with no fallback to the stored value.
        model.BotPhone = phoneModel.BotPhone;

        _phoneModelsRepository.Update(model);
        return Ok();
    }

    [HttpPost]
    public IActionResult AddPhoneModel(PhoneModel phoneModel)
    {
        // A new object is built field by field instead of storing the bound instance, so only the
        // listed properties come from the body and any others keep their defaults.
        var newPhoneModel = new PhoneModel()
        {
            IsCustomer = phoneModel.IsCustomer,
            IsVendor = phoneModel.IsVendor,
            IsOther = phoneModel.IsOther,
            IsProspect = phoneModel.IsProspect,
            IsChatBot = phoneModel.IsChatBot,
            IsLocalUser = phoneModel.IsLocalUser,
            IsGodFather = phoneModel.IsGodFather,
            IndividualOrGroup = phoneModel.IndividualOrGroup,
            Identification = phoneModel.Identification,
            CustVendorID = phoneModel.CustVendorID,
            Entity = phoneModel.Entity,
            Description = phoneModel.Description,
            CorreoElectronico = phoneModel.CorreoElectronico,
            AllowInteraction = phoneModel.AllowInteraction,
            Active = phoneModel.Active,
            Locked = phoneModel.Locked,
            AddedBy = phoneModel.AddedBy,
            TimeStamp = phoneModel.TimeStamp,
            BotPhone = phoneModel.BotPhone
        };

        _phoneModelsRepository.Add(newPhoneModel);
        return Ok(newPhoneModel);
    }

    [HttpDelete("{id}")]
    public IActionResult DeletePhoneModel(int id)
    {
        var phoneModel = _phoneModelsRepository.GetById(id);
        if (phoneModel == null)
        {
            return NotFound();
        }

        // Delete receives the loaded entity rather than the id, which is why the lookup above is
        // needed.
        _phoneModelsRepository.Delete(phoneModel);
        return Ok();
    }
}
