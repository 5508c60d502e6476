/*
 * Repository for phone records, with one extra lookup for the phone flagged IsGodFather.
 */
using Test1.ChatModels;
using Test1.Models;

namespace Test1.Repositories
{
    public class PhoneModelsRepository : Repository<PhoneModel>
    {
        private readonly AppDbContext _context;
        public PhoneModelsRepository(AppDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// If several phones are flagged, the first one in query order is returned; if none is, the
        /// result is null.
        /// </summary>
        public PhoneModel GetGodFather()
        {
            return _context.PhoneModels.FirstOrDefault(e => e.IsGodFather);
        }
    }
}
