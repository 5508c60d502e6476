/*
 * Wraps AppDbContext.Set<T>() for one entity type. The derived repositories of a request share one
 * scoped context, so SaveChanges here also commits whatever else that context is tracking.
 */
using Test1.Models;

namespace Test1.Repositories
{
    /// <summary>
    /// Storage access shared by every repository; each change is saved at once.
    /// </summary>
    public class Repository<T> where T : class
    {
        private readonly AppDbContext _context;

        public Repository(AppDbContext context)
        {
            _context = context;
        }

        public IQueryable<T> GetAll()
        {
            return _context.Set<T>();
        }

        public Task<IQueryable<T>> GetAllAsync()
        {
            // The same unexecuted query is wrapped, and nothing runs until the caller enumerates
            // it.
            return Task.FromResult(GetAll());
        }

        public T GetById(int id)
        {
            // Find looks in tracked entities first and gives null when no row has that key.
            return _context.Set<T>().Find(id);
        }

        public void Add(T entity)
        {
            _context.Set<T>().Add(entity);
            _context.SaveChanges();
        }

        public void Update(T entity)
        {
            _context.Set<T>().Update(entity);
            _context.SaveChanges();
        }

        public void Delete(T entity)
        {
            _context.Set<T>().Remove(entity);
            _context.SaveChanges();
        }
    }
}
