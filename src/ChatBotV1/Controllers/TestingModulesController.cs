/*
 * Serves one parameterless view action per test module; each returns View() with no model, so the
 * view is chosen by the action's name.
 */
using Microsoft.AspNetCore.Mvc;

namespace ChatBotV1.Controllers;

public class TestingModulesController : Controller
{
    public IActionResult Keeper()
    {
        return View();
    }
    public IActionResult Orquestador()
    {
        return View();
    }
    public IActionResult Achichincle()
    {
        return View();
    }
    public IActionResult Mayordomo()
    {
        return View();
    }
    public IActionResult Reducer()
    {
        return View();
    }
}
