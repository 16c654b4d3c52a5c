// Stand-in for the vendor's web server (not its code). index.php is the licence check and refuses
// every code; update.php tells whether a version is the latest one this server was started with.
// Start: dotnet run --project stubs/VendorServer -- --urls http://127.0.0.1:8089 [--latest VERSION]
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders();
var app = builder.Build();
string latest = app.Configuration["latest"] ?? "nov0002";

app.Use(async (context, next) =>
{
    Console.WriteLine("request " + context.Request.Path + context.Request.QueryString);
    await next();
});

// The scripts' own "wrong code" answer, whatever the code.
app.MapGet("/yanzheng/index.php", () => Results.Text("你输入的激活码不正确，请确认后输入", "text/plain; charset=utf-8"));

app.MapGet("/yanzheng/update.php", (string version) => Results.Text(
    version == latest ? "this is the latest version" : "你不是最新版本，请升级", "text/plain; charset=utf-8"));

app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("vendor stand-in, latest version " + latest));
app.Run();
