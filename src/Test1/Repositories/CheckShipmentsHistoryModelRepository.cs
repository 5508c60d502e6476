/*
 * Generic repository for shipment lookup history rows, whose References column AppDbContext stores
 * as JSON text.
 */
using Test1.ChatModels;
using Test1.Models;

namespace Test1.Repositories
{
    public class CheckShipmentsHistoryModelRepository : Repository<CheckShipmentsHistoryModel>
    {
        private readonly AppDbContext _context;
        public CheckShipmentsHistoryModelRepository(AppDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
