/*
 * Gives ChatbotPhrase rows the generic Repository operations over AppDbContext, and also keeps the
 * context in a field of its own.
 */
using Test1.ChatModels;
using Test1.Models;
using Test1.Repositories;

namespace ChatBotV1.Repositories;

public class ChatbotPhrasesRepository : Repository<ChatbotPhrase>
{
    private readonly AppDbContext _context;

    public ChatbotPhrasesRepository(AppDbContext context) : base(context)
    {
        _context = context;
    }
}
