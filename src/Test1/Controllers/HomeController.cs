/*
 * Serves the plain Index and TextProcessor views, and an error view that reports the current
 * request id.
 */
using System.Diagnostics;
using Microsoft.AspNetCore.Mvc;
using Test1.Models;

namespace Test1.Controllers;

public class HomeController : Controller
{
    private readonly ILogger<HomeController> _logger;

    public HomeController(ILogger<HomeController> logger)
    {
        _logger = logger;
    }

    public IActionResult Index()
    {
        return View();
    }
    
    public IActionResult TextProcessor()
    {
        return View();
    }

    /// <summary>
    /// Disables response caching so each error page shows its own request id. The id comes from the
    /// current Activity or, when no Activity is running, from HttpContext.TraceIdentifier.
    /// </summary>
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    {
        return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
    }
}
