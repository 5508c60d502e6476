/*
 * Empty implementation of IMessageFilter, registered as its scoped service.
 */
using Test1.Interfaces;

namespace Test1.Services;

public class MessageFilter : IMessageFilter
{
}
