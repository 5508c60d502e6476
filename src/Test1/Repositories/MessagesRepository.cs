/*
 * Generic repository for Message rows; Keeper saves each processed message through it.
 */
using Test1.ChatModels;
using Test1.Models;

namespace Test1.Repositories
{
    public class MessagesRepository : Repository<Message>
    {
        private readonly AppDbContext _context;
        public MessagesRepository(AppDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
