// Stand-in for the back end the TallaVio app calls: the identity server's OAuth2 token endpoint
// (/connect/token) and the REST services under api/<Service>/<Operation> that the clients in
// BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure/src/WebServices/REST/Clients call, answering with the project's own request and entity
// classes through Newtonsoft.Json as the clients do (Endpoints.cs maps them). Drivers, moves,
// documents and master data are held in memory from seed.json beside this file, and what the app
// sends is kept there (Store.Received and the state each operation changes). Listens on
// 127.0.0.1 on the port given as the first argument (default 5080), e.g.
// `dotnet run --project stubs/Server -- 5080`.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Newtonsoft.Json;

namespace TallaVio.Server
{
    public static class ServerApp
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// A port of 0 lets the system pick a free one; read it back from app.Urls after StartAsync.
        /// An argument --seed=&lt;file&gt; loads another seed file.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var port = args.FirstOrDefault(a => int.TryParse(a, out _));
            if (port != null || builder.Configuration["urls"] == null)
                builder.WebHost.UseUrls("http://127.0.0.1:" + (port ?? "5080"));
            builder.Logging.AddFilter("Microsoft", LogLevel.Warning);

            var store = new Store(builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            builder.Services.AddSingleton(store);

            var app = builder.Build();

            // Every endpoint but the token endpoint wants a bearer token this server issued.
            app.Use(async (context, next) =>
            {
                if (context.Request.Path.StartsWithSegments("/connect/token"))
                {
                    await next();
                    return;
                }
                var header = context.Request.Headers.Authorization.ToString();
                var driver = header.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase) ? store.DriverOfToken(header.Substring(7).Trim()) : null;
                if (driver == null)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                context.Items[typeof(Driver)] = driver;
                await next();
            });

            app.MapPost("/connect/token", async (HttpRequest request) =>
            {
                var form = await request.ReadFormAsync();
                if (!store.IsClient(form["client_id"], form["client_secret"]))
                    return TokenError("invalid_client", "Unknown client or wrong secret.");

                switch ((string)form["grant_type"])
                {
                    case "password":
                        var driver = store.FindDriver(form["username"], form["password"]);
                        return driver == null ? TokenError("invalid_grant", "Invalid user name or password.") : Json(store.IssueToken(driver));
                    case "refresh_token":
                        var renewed = store.RefreshToken(form["refresh_token"]);
                        return renewed == null ? TokenError("invalid_grant", "Invalid refresh token.") : Json(renewed);
                    default:
                        return TokenError("unsupported_grant_type", "Only password and refresh_token grants are served.");
                }
            });

            Endpoints.Map(app, store);

            return app;
        }

        internal static Driver DriverOf(HttpContext context)
        {
            return (Driver)context.Items[typeof(Driver)];
        }

        internal static async Task<T> Body<T>(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body))
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
        }

        internal static IResult Json(object value)
        {
            return Results.Text(JsonConvert.SerializeObject(value), "application/json");
        }

        private static IResult TokenError(string error, string description)
        {
            return Results.Text(JsonConvert.SerializeObject(new { error, error_description = description }), "application/json", statusCode: StatusCodes.Status400BadRequest);
        }
    }
}
