/*
 * Marker interface with no members, implemented by MessageFilter.
 */
namespace Test1.Interfaces;

public interface IMessageFilter
{
}
