/*
 * Generic repository over KeywordsParentMagicSecret rows; it adds only a private copy of the
 * context.
 */
using Test1.ChatModels;
using Test1.Models;

namespace Test1.Repositories
{
    public class KeywordsRepository : Repository<KeywordsParentMagicSecret>
    {
        private readonly AppDbContext _context;
        public KeywordsRepository(AppDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
