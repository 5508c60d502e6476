/*
 * Ties the generic Repository to MasterWord, handing the AppDbContext given to its constructor on
 * to the base class.
 */
using Test1.ChatModels;
using Microsoft.AspNetCore.Mvc;
using Test1.Repositories;
using Test1.Models;

namespace Test1.Repositories
{
    public class MasterWordsRepository : Repository<MasterWord>
    {
        /// <summary>
        /// Same context instance that was passed to the base constructor.
        /// </summary>
        private readonly AppDbContext _context;
        public MasterWordsRepository(AppDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
