/*
 * Generic repository for Behavior rows; it adds only a private copy of the context.
 */
using Test1.ChatModels;
using Test1.Models;

namespace Test1.Repositories
{
    public class BehaviorsRepository : Repository<Behavior>
    {
        private readonly AppDbContext _context;
        public BehaviorsRepository(AppDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
