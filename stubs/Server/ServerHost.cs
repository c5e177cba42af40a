// Stands in for the company server: maps every route of the app's REST interfaces, found by reflection, to a handler of the same name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Models;
using Models.Audit;
using Models.Login;
using Models.Service;
using Models.Survey;
using Models.Transactions;
using Networking.Providers;
using Newtonsoft.Json;
using Refit;

namespace Server
{
    /// <summary>The started server: its app, its base URL and the data it keeps.</summary>
    public sealed class RunningServer : IAsyncDisposable
    {
        public WebApplication App { get; init; }
        public string BaseUrl { get; init; }
        public ServerStore Store { get; init; }

        public async ValueTask DisposeAsync()
        {
            await App.StopAsync();
            await App.DisposeAsync();
        }
    }

    public static class ServerHost
    {
        const string SessionCookie = "SESSION";
        const string CsrfHeader = "X-CSRF-TOKEN";

        /// <summary>Routes answered without a session: the anti-forgery token, login, the version check, and the survey check (bearer).</summary>
        static readonly HashSet<string> Anonymous = new HashSet<string> { "GetCsrfToken", "Login", "GetAppVersion", "GetSurveyAvailability" };

        public static async Task Main(string[] args)
        {
            var port = 5080;
            string seed = null;
            for (var i = 0; i + 1 < args.Length; i++)
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--urls": port = new Uri(args[i + 1].Split(';')[0].Replace("*", "localhost").Replace("+", "localhost")).Port; break;
                    case "--seed": seed = args[i + 1]; break;
                }
            await using var server = await StartAsync(port, seed);
            Console.WriteLine($"Listening on {server.BaseUrl}");
            await server.App.WaitForShutdownAsync();
        }

        /// <summary>Starts the server on 127.0.0.1 (port 0: a free one) over data seeded from seed.json.</summary>
        public static async Task<RunningServer> StartAsync(int port = 0, string seedPath = null)
        {
            var store = new ServerStore(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseKestrel(options => options.Listen(IPAddress.Loopback, port));
            var app = builder.Build();
            // A server that is down drops every connection, whatever it is asked.
            app.Use(async (http, next) => { if (store.Down) http.Abort(); else await next(http); });

            var handlers = Handlers();
            foreach (var api in typeof(LoginProvider).Assembly.GetTypes().Where(t => t.IsInterface))
                foreach (var method in api.GetMethods())
                {
                    var verb = method.GetCustomAttribute<HttpMethodAttribute>();
                    if (verb == null) continue;
                    if (!handlers.TryGetValue(method.Name, out var handler))
                        throw new InvalidOperationException($"No handler for {api.Name}.{method.Name}");
                    var name = method.Name;
                    app.MapMethods(verb.Path.Split('?')[0], new[] { verb.Method.Method }, (Func<HttpContext, Task<IResult>>)(http => Run(http, store, name, handler)));
                }

            await app.StartAsync();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return new RunningServer { App = app, BaseUrl = address.TrimEnd('/'), Store = store };
        }

        delegate Task<IResult> Handler(Call call);

        sealed class Call
        {
            public HttpContext Http;
            public ServerStore Store;
            public Session Session;
            public User User => Session?.User;
            public string Route(string name) => (string)Http.Request.RouteValues[name];
            public long Long(string name) => long.Parse(Route(name));

            public async Task<T> Body<T>()
            {
                using var reader = new StreamReader(Http.Request.Body);
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
            }

            public Project AssignedProject(long id)
                => Store.Projects.TryGetValue(id, out var p) && Store.IsAssigned(p, User) ? p : null;

            public FloorPlanFiles FloorPlan()
                => Store.FloorPlans.TryGetValue(Long("floorPlanId"), out var f) && AssignedProject(f.ProjectId) != null ? f : null;

            /// <summary>The caller's transaction that still takes uploads, or the status that refuses it.</summary>
            public (Transaction, IResult) OpenTransaction()
            {
                if (!Store.Transactions.TryGetValue(Long("transactionId"), out var t) || t.User != User)
                    return (null, Results.NotFound());
                return t.Status == "DATA_UPLOAD_TO_SERVER_IN_PROGRESS" && t.Expires > DateTime.UtcNow ? (t, null) : (null, Results.Conflict(t.Status));
            }
        }

        static async Task<IResult> Run(HttpContext http, ServerStore store, string name, Handler handler)
        {
            var call = new Call { Http = http, Store = store };
            if (!Anonymous.Contains(name))
            {
                lock (store.Gate)
                {
                    var session = store.FindSession(http.Request.Cookies[SessionCookie]);
                    if (session?.User != null && session.Expires > DateTime.UtcNow && http.Request.Headers[CsrfHeader] == session.Csrf)
                        call.Session = session;
                }
                if (call.Session == null) return Results.Unauthorized();
            }
            try
            {
                return await handler(call);
            }
            catch (Exception e) when (e is FormatException || e is JsonException || e is InvalidDataException)
            {
                return Results.BadRequest(e.Message);
            }
        }

        static IResult Json(object value) => Results.Content(JsonConvert.SerializeObject(value), "application/json");

        static object TransactionResponse(Transaction t)
            => new { TransactionId = t.Id, Expires = t.Expires, Status = t.Status };

        /// <summary>
        /// Stages each uploaded record in the transaction; it reaches the project on commit. A record the store refuses
        /// (refuse gives its sync error) fails the whole upload with 409 and the errors.
        /// </summary>
        static Handler Upload<T>(Func<T, int> rank, Action<ServerStore, T> apply, Func<ServerStore, T, SyncFailedErrorResponse> refuse = null) => async call =>
        {
            var items = await call.Body<List<T>>();
            lock (call.Store.Gate)
            {
                var (transaction, refused) = call.OpenTransaction();
                if (transaction == null) return refused;
                var errors = (items ?? new List<T>()).Select(item => refuse?.Invoke(call.Store, item)).Where(error => error != null).ToList();
                if (errors.Any()) return Results.Content(JsonConvert.SerializeObject(errors), "application/json", statusCode: StatusCodes.Status409Conflict);
                foreach (var item in items ?? new List<T>())
                    transaction.Steps.Add((rank(item), store => apply(store, item)));
            }
            return Results.Text(string.Empty);
        };

        static Handler Locked(Func<Call, IResult> handler) => call =>
        {
            lock (call.Store.Gate) return Task.FromResult(handler(call));
        };

        static Dictionary<string, Handler> Handlers() => new Dictionary<string, Handler>
        {
            ["GetCsrfToken"] = Locked(call =>
            {
                var session = call.Store.OpenSession();
                call.Http.Response.Cookies.Append(SessionCookie, session.Id, new CookieOptions { HttpOnly = true, Path = "/" });
                return Json(new Dictionary<string, string> { [CsrfHeader] = session.Csrf });
            }),
            ["Login"] = async call =>
            {
                var request = await call.Body<LoginRequestModel>();
                lock (call.Store.Gate)
                {
                    var session = call.Store.FindSession(call.Http.Request.Cookies[SessionCookie]);
                    if (session == null || call.Http.Request.Headers[CsrfHeader] != session.Csrf) return Results.Unauthorized();
                    var user = call.Store.Users.FirstOrDefault(u => string.Equals(u.Email, request?.UserEmail, StringComparison.OrdinalIgnoreCase));
                    // The app reads these error ids as its login states: 20005 invalid credentials, 20011 account locked.
                    if (user == null || user.Password != request.UserPassword) return Json(new LoginResponseModel { ErrorId = 20005 });
                    if (user.Locked) return Json(new LoginResponseModel { ErrorId = 20011 });
                    session.User = user;
                    session.Expires = DateTime.UtcNow.Add(call.Store.SessionLifetime);
                    call.Store.Logins++;
                    return Json(new LoginResponseModel { ErrorId = 0 });
                }
            },
            ["GetProjects"] = Locked(call => Json(call.Store.ProjectsOf(call.User).Select(call.Store.Details).ToList())),
            ["GetProjectDetails"] = Locked(call =>
                call.AssignedProject(call.Long("id")) is Project p ? Json(call.Store.Details(p)) : Results.NotFound()),
            ["GetUserData"] = Locked(call => Json(new Models.UserData.UserData
            {
                Name = call.User.Name,
                Email = call.User.Email,
                CountryCode = call.User.CountryCode,
                ProductLines = call.User.ProductLines.Select(l => (Models.Enums.ProductLineEnum)l).ToList()
            })),
            ["GetUserIcon"] = Locked(call => Results.Bytes(Placeholders.Png(32, 32), "image/png")),
            ["GetProjectDelta"] = Locked(call =>
                call.AssignedProject(call.Long("projectId")) is Project p ? Json(call.Store.Delta(p, call.Long("version"))) : Results.NotFound()),
            ["GetImage"] = Locked(call =>
                call.Store.Images.TryGetValue(call.Long("imageId"), out var image) ? Results.Bytes(image.Bytes, image.ContentType) : Results.NotFound()),
            ["GetTilesFloorPlan"] = Locked(call =>
                call.FloorPlan() is FloorPlanFiles { Tiled: true } f ? Results.Bytes(f.Tiles, "application/vnd.sqlite3") : Results.NotFound()),
            ["GetFloorPlan"] = Locked(call => call.FloorPlan() is FloorPlanFiles f ? Results.Bytes(f.Image, "image/png") : Results.NotFound()),
            ["GetFloorPlanDimension"] = Locked(call => call.FloorPlan() is FloorPlanFiles f ? Json(f.Dimension) : Results.NotFound()),
            ["GetFloorPlanMetaData"] = Locked(call => call.FloorPlan() is FloorPlanFiles { Tiled: true } f
                ? Json(new FloorPlanMetaDataEntity
                {
                    FloorPlanId = f.Id,
                    MinZoom = f.MinZoom,
                    MaxZoom = f.MaxZoom,
                    Format = "png",
                    MinX = f.Dimension.LowerLeftX,
                    MinY = f.Dimension.LowerLeftY,
                    MaxX = f.Dimension.LowerLeftX + f.Dimension.Width,
                    MaxY = f.Dimension.LowerLeftY + f.Dimension.Height
                })
                : Results.NotFound()),
            ["InitTransaction"] = Locked(call =>
            {
                var transaction = new Transaction { Id = call.Store.NextId(), User = call.User, Expires = DateTime.UtcNow.AddHours(1) };
                call.Store.Transactions[transaction.Id] = transaction;
                return Json(TransactionResponse(transaction));
            }),
            ["CommitAsyncTransaction"] = Locked(call =>
            {
                var (transaction, refused) = call.OpenTransaction();
                if (transaction == null) return refused;
                call.Store.StartCommit(transaction);
                return Results.Text(transaction.Status);
            }),
            ["RollbackAsyncTransaction"] = Locked(call =>
            {
                var (transaction, refused) = call.OpenTransaction();
                // A transaction whose commit failed can still be rolled back, so the app can send its changes again.
                if (transaction == null && call.Store.Transactions.TryGetValue(call.Long("transactionId"), out var failed) && failed.User == call.User && failed.Status == "COMMIT_FAIL")
                    transaction = failed;
                if (transaction == null) return refused;
                transaction.Steps.Clear();
                transaction.Status = "ROLLBACK_SUCCESS";
                return Results.Text(transaction.Status);
            }),
            ["GetTransactionStatus"] = Locked(call =>
                call.Store.Transactions.TryGetValue(call.Long("transactionId"), out var t) && t.User == call.User
                    ? Json(TransactionResponse(t))
                    : Json(new { TransactionId = call.Long("transactionId"), Status = "NOT_EXIST" })),
            ["CreateHierarchyValues"] = Upload<HierarchyValueEntity>(value => value.Level, (store, value) =>
            {
                var project = store.ProjectOf(value.ProjectId);
                if (project.Live<HierarchyValueEntity>().Any(h => !string.IsNullOrEmpty(value.LocalUniqueId) && h.LocalUniqueId == value.LocalUniqueId)) return;
                value.Id = store.NextId();
                value.ParentId = store.HierarchyValueId(project, value.ParentId, value.ParentLocalUniqueId);
                project.Stamp(value, true);
            }),
            ["CreatePenetrations"] = Upload<PenetrationEntity>(_ => 10, (store, penetration) =>
            {
                var project = store.ProjectOf(penetration.ProjectId);
                if (project.Live<PenetrationEntity>().Any(p => !string.IsNullOrEmpty(penetration.LocalUniqueId) && p.LocalUniqueId == penetration.LocalUniqueId)) return;
                penetration.Id = store.NextId();
                if (penetration.PenetrationNumber <= 0)
                    penetration.PenetrationNumber = project.Live<PenetrationEntity>().Select(p => p.PenetrationNumber).DefaultIfEmpty(0).Max() + 1;
                ResolveHierarchy(store, project, penetration);
                project.Stamp(penetration, true);
            }, (store, penetration) => store.QrCodeConflict(penetration)),
            ["UpdatePenetrations"] = Upload<PenetrationEntity>(_ => 11, (store, penetration) =>
            {
                var (project, existing) = store.FindPenetration(penetration.Id, penetration.LocalUniqueId);
                penetration.Id = existing.Id;
                ResolveHierarchy(store, project, penetration);
                project.Stamp(penetration, false);
            }, (store, penetration) => store.QrCodeConflict(penetration)),
            ["CreatePenetrationAttributes"] = Upload<PenetrationAttributeEntity>(_ => 20, (store, attribute) =>
            {
                var (project, penetration) = store.FindPenetration(attribute.PenetrationId, attribute.PenetrationLocalUniqueId);
                if (project.Live<PenetrationAttributeEntity>().Any(a => !string.IsNullOrEmpty(attribute.LocalUniqueId) && a.LocalUniqueId == attribute.LocalUniqueId)) return;
                attribute.Id = store.NextId();
                attribute.PenetrationId = penetration.Id;
                attribute.ProjectId = project.Id;
                project.Stamp(attribute, true);
            }),
            ["UpdatePenetrationAttributes"] = Upload<PenetrationAttributeEntity>(_ => 21, (store, attribute) =>
            {
                var (project, penetration) = store.FindPenetration(attribute.PenetrationId, attribute.PenetrationLocalUniqueId);
                var existing = project.Live<PenetrationAttributeEntity>().FirstOrDefault(a => a.Id == attribute.Id || (attribute.LocalUniqueId != null && a.LocalUniqueId == attribute.LocalUniqueId))
                    ?? throw new InvalidOperationException($"Unknown attribute {attribute.Id}");
                attribute.Id = existing.Id;
                attribute.PenetrationId = penetration.Id;
                attribute.ProjectId = project.Id;
                project.Stamp(attribute, false);
            }),
            ["CreatePenetrationProducts"] = Upload<PenetrationProductEntity>(_ => 30, (store, product) =>
            {
                var (project, penetration) = store.FindPenetration(product.PenetrationId, product.PenetrationLocalUniqueId);
                product.Id = store.NextId();
                product.PenetrationId = penetration.Id;
                project.Stamp(product, true);
            }),
            ["DeletePenetrationProducts"] = Upload<PenetrationProductEntity>(_ => 31, (store, product) =>
            {
                var project = store.Projects.Values.FirstOrDefault(p => p.Live<PenetrationProductEntity>().Any(x => x.Id == product.Id))
                    ?? throw new InvalidOperationException($"Unknown product {product.Id}");
                var existing = project.Live<PenetrationProductEntity>().First(x => x.Id == product.Id);
                existing.IsDeleted = true;
                project.Stamp(existing, false);
            }),
            ["CreatePenetrationImage"] = async call =>
            {
                var form = await call.Http.Request.ReadFormAsync();
                var file = form.Files["file"] ?? throw new InvalidDataException("No file part");
                using var bytes = new MemoryStream();
                await file.CopyToAsync(bytes);
                var category = (string)form["category"];
                var applyOrder = long.Parse(((string)form["applyOrder"]).Trim('"'));
                var penetrationId = call.Route("penetrationId");
                var user = call.User;
                lock (call.Store.Gate)
                {
                    var (transaction, refused) = call.OpenTransaction();
                    if (transaction == null) return refused;
                    transaction.Steps.Add((40, store =>
                    {
                        var (project, penetration) = store.FindPenetration(long.TryParse(penetrationId, out var id) ? id : null, penetrationId);
                        var image = new PenetrationImageEntity
                        {
                            Id = store.NextId(),
                            ProjectId = project.Id,
                            PenetrationId = penetration.Id.Value,
                            PenetrationLocalUniqueId = penetration.LocalUniqueId,
                            ImageCategory = category,
                            ApplyOrder = applyOrder,
                            Location = file.FileName,
                            LocalUniqueId = Guid.NewGuid().ToString(),
                            UserId = user.Id,
                            UserName = user.Name
                        };
                        store.Images[image.Id.Value] = new StoredImage { Bytes = bytes.ToArray(), ContentType = file.ContentType ?? "application/octet-stream" };
                        project.Stamp(image, true);
                    }));
                }
                return Results.Text(string.Empty);
            },
            ["CreateHierarchiesAudit"] = Upload<AuditHierarchyEntity>(_ => 50, (store, audit) =>
            {
                var project = store.ProjectOf(audit.ProjectId);
                audit.Id = store.NextId();
                if (audit.HierarchyValueId <= 0)
                    audit.HierarchyValueId = store.HierarchyValueId(project, null, audit.HierarchyValueLocalUniqueId) ?? 0;
                project.Audits.Add(audit);
            }),
            ["CreatePenetrationsAudit"] = Upload<AuditPenetrationEntity>(_ => 50, (store, audit) =>
            {
                var (project, penetration) = store.FindPenetration(audit.PenetrationId, audit.PenetrationLocalUniqueId);
                audit.Id = store.NextId();
                audit.PenetrationId = penetration.Id.Value;
                project.Audits.Add(audit);
            }),
            ["GetAppVersion"] = Locked(call =>
            {
                // A request that still carries a session that has ended is refused, so the app drops it and asks again.
                var session = call.Store.FindSession(call.Http.Request.Cookies[SessionCookie]);
                if (session?.User != null && session.Expires <= DateTime.UtcNow) return Results.Unauthorized();
                return Json(new AppVersionInfo { MinimalSupportedVersion = call.Store.MinimalClientVersion });
            }),
            ["GetSurveyAccessToken"] = Locked(call =>
            {
                var (token, created) = call.Store.IssueBearer(call.User);
                return Json(new SurveyTokenResponse { AccessToken = token, CreationTime = created });
            }),
            ["GetSubProjectColor"] = Locked(call =>
            {
                var projectId = call.Long("projectId");
                var categoryId = int.Parse(call.Route("categoryId"));
                var project = call.AssignedProject(projectId)
                    ?? call.Store.ProjectsOf(call.User).FirstOrDefault(p => p.Live<SubProjectEntity>().Any(s => s.Id == projectId));
                var subProject = project?.Live<SubProjectEntity>().FirstOrDefault(s => s.CategoryId == categoryId);
                return Json(subProject == null ? null : new SubProjectCategoryInfo { CategoryColor = subProject.CategoryColor });
            }),
            ["GetSurveyAvailability"] = Locked(call =>
            {
                var authorization = (string)call.Http.Request.Headers.Authorization;
                var user = authorization?.StartsWith("Bearer ") == true ? call.Store.CheckBearer(authorization.Substring(7)) : null;
                if (user == null) return Results.Unauthorized();
                var query = call.Http.Request.Query;
                return Json(call.Store.SurveyApplications.Contains((string)query["ApplicationId"])
                            && string.Equals(user.Email, query["UserId"], StringComparison.OrdinalIgnoreCase));
            }),
        };

        static void ResolveHierarchy(ServerStore store, Project project, PenetrationEntity penetration)
        {
            penetration.HierarchyLevelOneId = store.HierarchyValueId(project, penetration.HierarchyLevelOneId, penetration.HierarchyLevel1LocalUniqueId);
            penetration.HierarchyLevelTwoId = store.HierarchyValueId(project, penetration.HierarchyLevelTwoId, penetration.HierarchyLevel2LocalUniqueId);
            penetration.HierarchyLevelThreeId = store.HierarchyValueId(project, penetration.HierarchyLevelThreeId, penetration.HierarchyLevel3LocalUniqueId);
        }
    }
}
