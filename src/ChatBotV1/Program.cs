/*
 * Starts the chatbot web app. It registers MVC controllers and views, an AppDbContext on SQLite
 * from the DefaultConnection string, and the repositories and chat helpers as scoped services, so
 * each request shares one context among them. After building, it creates the database if it is
 * missing and passes the root provider to two static helpers. It then maps attribute-routed
 * controllers and the default Home/Index route.
 */
using ChatBotV1.Repositories;
using ChatBotV1.Services;
using ChatBotV1.Utilities;
using Microsoft.EntityFrameworkCore;
using Test1.Interfaces;
using Test1.Models;
using Test1.Repositories;
using Test1.Services;
using Test1.Utilities;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllersWithViews();
builder.Services.AddDbContext<AppDbContext>(options =>
    options.UseSqlite(builder.Configuration.GetConnectionString("DefaultConnection")));

builder.Services.AddScoped<MasterWordsRepository>();
builder.Services.AddScoped<MasterPhrasesRepository>();
builder.Services.AddScoped<SmallQuestionsRepositiory>();
builder.Services.AddScoped<SynonymChildRepository>();
builder.Services.AddScoped<SynonymParentRepository>();
builder.Services.AddScoped<TeacherReportsRepository>();
builder.Services.AddScoped<VariableActionsRepository>();
builder.Services.AddScoped<PhoneModelsRepository>();
builder.Services.AddScoped<KeywordsRepository>();
builder.Services.AddScoped<BehaviorsRepository>();
builder.Services.AddScoped<MessagesRepository>();
builder.Services.AddScoped<CheckShipmentsHistoryModelRepository>();
builder.Services.AddScoped<ChatbotPhrasesRepository>();
builder.Services.AddScoped<ITeacherService, TeacherService>();
builder.Services.AddScoped<IMessageFilter, MessageFilter>();
builder.Services.AddScoped<Reducer>();
builder.Services.AddScoped<Achichincle>();
builder.Services.AddScoped<Keeper>();
builder.Services.AddScoped<Orquestador>();

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    // EnsureCreated builds the schema from the current model only when the database is missing and
    // runs no migrations, so an existing file keeps its old tables.
    scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.EnsureCreated();
}

MessageSenderService.Initialize(app.Services);
// ErrorProcessor keeps this root provider and opens a scope from it for each report, so this call
// must come before any error is reported.
ErrorProcessor.Initialize(app.Services);

if (!app.Environment.IsDevelopment())
{
    app.UseExceptionHandler("/Home/Error");
}

app.UseRouting();

app.MapControllers();
app.MapControllerRoute(
    name: "default",
    pattern: "{controller=Home}/{action=Index}/{id?}");

app.Run();

public partial class Program
{
}
