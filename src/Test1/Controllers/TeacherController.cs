/*
 * Serves the teacher pages that list synonyms, master words, keywords, variable actions, phones
 * and teacher reports. Each list is loaded through a repository injected into the constructor and
 * is usually wrapped in a view model. Small questions are returned as JSON through Ok and are
 * removed one at a time by id. An authorization request is read as the newest report for a phone.
 * It is written by adding a posted PhoneModel when the loaded phone list holds no match for it.
 * The actions are independent of each other, so they need no call order.
 */
using ChatBotV1.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Test1.ChatModels;
using Test1.Interfaces;
using Test1.Models;
using Test1.Repositories;

namespace Test1.Controllers;

public class TeacherController : Controller
{
    private readonly IMessageFilter _messageFilter;
    private readonly ITeacherService _teacherService;
    private readonly AppDbContext _context;
    private readonly MasterWordsRepository _masterWordsRepository;
    private readonly BehaviorsRepository _behaviorsRepository;
    private readonly VariableActionsRepository _variableActionsRepository;
    private readonly MessagesRepository _messagesRepository;
    private readonly PhoneModelsRepository _phoneModelsRepository;
    private readonly SynonymChildRepository _synonymChildRepository;
    private readonly SynonymParentRepository _synonymParentRepository;
    private readonly TeacherReportsRepository _teacherReportsRepository;
    private readonly SmallQuestionsRepositiory _smallQuestionsRepositiory;
    private readonly KeywordsRepository _keywordsRepository;

    public TeacherController(AppDbContext context, MasterWordsRepository masterWordsRepository, MessagesRepository messagesRepository,
        PhoneModelsRepository phoneModelsRepository, BehaviorsRepository behaviorsRepository, SmallQuestionsRepositiory smallQuestionsRepositiory,
        SynonymChildRepository synonymChildRepository, SynonymParentRepository synonymParentRepository, VariableActionsRepository variableActionsRepository,
        TeacherReportsRepository teacherReportsRepository, KeywordsRepository keywordsRepository, IMessageFilter messageFilter, ITeacherService teacherService)
    {
        _context = context;
        _synonymChildRepository = synonymChildRepository;
        _synonymParentRepository = synonymParentRepository;
        _messageFilter = messageFilter;
        _teacherService = teacherService;
        _masterWordsRepository = masterWordsRepository;
        _messagesRepository = messagesRepository;
        _phoneModelsRepository = phoneModelsRepository;
        _behaviorsRepository = behaviorsRepository;
        _variableActionsRepository = variableActionsRepository;
        _teacherReportsRepository = teacherReportsRepository;
        _smallQuestionsRepositiory = smallQuestionsRepositiory;
        _keywordsRepository = keywordsRepository;
    }

    public ActionResult Index()
    {
        return View();
    }
    
    public ActionResult Synonyms()
    {
        // Both lists are materialized with ToList, so the repositories are queried here rather
        // than while the view renders.
        var synonyms = new SynonymViewModel
        {
            SynonymChilds = _synonymChildRepository.GetAll().ToList(),
            SynonymParents = _synonymParentRepository.GetAll().ToList()
        };
        return View(synonyms);
    }
    public ActionResult MasterWords()
    {
        var masterWords = _masterWordsRepository.GetAll().ToList();
        var viewModel = new MasterWordsViewModel
        {
            MasterWords = masterWords
        };
        return View(viewModel);
    }

    public ActionResult KeyWords()
    {
        var keywords = _keywordsRepository.GetAll().ToList();

        var viewModel = new KeyWordsViewModel()
        {
            KeyWords = keywords
        };
        return View(viewModel);
    }

    public ActionResult VariableActions()
    {
        var variables = _variableActionsRepository.GetAll().ToList();
        var viewModel = new VariableActionViewModel()
        {
            VariableActions = variables
        };
        return View(viewModel);
    }

    public ActionResult SmallQuestions()
    {
        var questions = _smallQuestionsRepositiory.GetAll().ToList();
        // Returns the whole list as a 200 response body instead of rendering a view.
        return Ok(questions);
    }

    public ActionResult DeleteQuestion(int id)
    {
        var question = _smallQuestionsRepositiory.GetById(id);
        // An id with no stored question yields a 404, and nothing is deleted. Otherwise Delete
        // runs and the action answers 200 with no body.
        if (question == null)
        {
            return NotFound();
        }
        _smallQuestionsRepositiory.Delete(question);

        return Ok();
    }

    public ActionResult TeacherPanel()
    {
        return View();
    }
    
    [HttpGet]
    public ActionResult AuthorizationRequest(string id)
    {
        // Sorts every report newest first and takes the first one whose Phone equals id. For
        // example, with reports on that phone at 10:00 and 11:00, the 11:00 report wins. With no
        // match, the view gets a null model.
        var result = _teacherReportsRepository.GetAll().OrderByDescending(e => e.AddedDate).FirstOrDefault(e => e.Phone == id);
        return View(result);
    }
    
    [HttpPost]
    public async Task<ActionResult> AuthorizationRequest([FromBody] PhoneModel phoneModel)
    {
        var query = await _phoneModelsRepository.GetAllAsync();
        // Any compares the posted object against each loaded phone with ==, and Add runs only when
        // no element matches.
        var exists=query.Any(e => e == phoneModel);
        
        if (!exists)
        {
            _phoneModelsRepository.Add(phoneModel);
        }

        return Ok();
    }

    public ActionResult PhoneBook()
    {
        var phones = _phoneModelsRepository.GetAll();
        // This Where is deferred, so the UnAuthorized filter runs when the view enumerates
        // teachersReports, not here.
        var teachersReports = _teacherReportsRepository.GetAll().Where(e => e.Type == ReportType.UnAuthorized);
        
        var phoneViewModel = new PhoneViewModel()
        {
            phoneModels = phones,
            teachersReports = teachersReports,
        };
        
        return View(phoneViewModel);
    }
}
