using System.Collections.Generic;
using Test1.ChatModels;
using Test1.Repositories;

namespace ChatBotV1.ViewModels

{
    public class PhoneViewModel
    {
        public IEnumerable<PhoneModel> phoneModels { get; set; }
        public IEnumerable<TeachersReport> teachersReports { get; set; }
    }
}
