/*
 * Lets clients change, add and remove teacher report rows through TeacherReportsRepository.
 * Changes and removals look the row up by id first and answer 404 when it is absent.
 */
using Microsoft.AspNetCore.Mvc;
using Test1.ChatModels;
using Test1.Interfaces;
using Test1.Repositories;

namespace ChatBotV1.Controllers;

[Route("api/[controller]/{action}")]
[ApiController]
public class TeachersReportsController : ControllerBase
{
    private readonly ITeacherService _teacherService;
    private readonly TeacherReportsRepository _teacherReportsRepository;

    public TeachersReportsController(TeacherReportsRepository teacherReportsRepository, ITeacherService teacherService)
    {
        _teacherService = teacherService;
        _teacherReportsRepository = teacherReportsRepository;
    }

    [HttpPut("{id}")]
    public IActionResult UpdateTeachersReport(int id, TeachersReport report)
    {
        var model = _teacherReportsRepository.GetById(id);
        if (model == null)
        {
            return NotFound();
        }

        // Update
        model.Username = report.Username ?? model.Username;
        model.Phone = report.Phone ?? model.Phone;
        model.MessageID = report.MessageID ?? model.MessageID;
        model.MessageSubject = report.MessageSubject ?? model.MessageSubject;
        model.Type = report.Type;
        model.AddedDate = report.AddedDate;

        _teacherReportsRepository.Update(model);
        return Ok();
    }

    [HttpPost]
    public IActionResult AddTeachersReport(TeachersReport report)
    {
        // String.Remove(43) drops everything from index 43 onward, so a 50-character phone keeps
        // its first 43 characters; a null phone makes the comparison false and passes through as
        // null.
        var newTeachersReport = new TeachersReport()
        {
            Username = report.Username,
            Phone = report.Phone?.Length > 43 ? report.Phone.Remove(43) : report.Phone,
            MessageID = report.MessageID,
            MessageSubject = report.MessageSubject,
            Type = report.Type,
            AddedDate = report.AddedDate
        };

        _teacherReportsRepository.Add(newTeachersReport);
        return Ok(newTeachersReport);
    }

    [HttpDelete("{id}")]
    public IActionResult DeleteTeachersReport(int id)
    {
        var report = _teacherReportsRepository.GetById(id);
        if (report == null)
        {
            return NotFound();
        }

        // Delete is given the loaded entity, so the lookup also decides the 404.
        _teacherReportsRepository.Delete(report);
        return Ok();
    }
}
