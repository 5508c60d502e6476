/*
 * Model for the error page, carrying the failed request's id.
 */
namespace Test1.Models;

public class ErrorViewModel
{
    public string RequestId { get; set; }
}
