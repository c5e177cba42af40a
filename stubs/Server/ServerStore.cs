// Stands in for the company server's data: users, sessions, projects with versioned records, transactions and files, all in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Models;
using Models.Synchronization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public sealed class User
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string CountryCode { get; set; }
        public bool Locked { get; set; }
        public List<int> ProductLines { get; set; } = new List<int>();
    }

    public sealed class Session
    {
        public string Id, Csrf;
        public User User;
        public DateTime Expires;
    }

    /// <summary>One stored record of a project: the entity, the version it was created at and whether it is deleted.</summary>
    public sealed class Row
    {
        public VersionedEntity Entity;
        public long CreatedVersion;
        public bool Deleted;
    }

    public sealed class FloorPlanFiles
    {
        public long Id, ProjectId;
        public Dimension Dimension;
        public int MinZoom, MaxZoom;
        public bool Tiled;
        public byte[] Image, Tiles;
    }

    public sealed class StoredImage
    {
        public byte[] Bytes;
        public string ContentType;
    }

    public sealed class Project
    {
        public long Id;
        public long Version;
        public JObject Details;
        public readonly Dictionary<Type, List<Row>> Rows = new Dictionary<Type, List<Row>>();
        public readonly List<object> Audits = new List<object>();

        public List<Row> RowsOf(Type type) => Rows.TryGetValue(type, out var rows) ? rows : Rows[type] = new List<Row>();

        public IEnumerable<T> Live<T>() where T : VersionedEntity
            => RowsOf(typeof(T)).Where(r => !r.Deleted).Select(r => (T)r.Entity);

        /// <summary>Every change bumps the project's version and stamps the record with it.</summary>
        public void Stamp(VersionedEntity entity, bool created)
        {
            Version++;
            entity.Version = Version;
            if (entity is BaseBeanEntity bean)
            {
                bean.UpdatedDate = DateTime.UtcNow;
                if (bean.CreatedDate == default) bean.CreatedDate = bean.UpdatedDate;
            }
            var rows = RowsOf(entity.GetType());
            var row = rows.FirstOrDefault(r => r.Entity.Id == entity.Id);
            if (created || row == null)
                rows.Add(new Row { Entity = entity, CreatedVersion = Version, Deleted = entity is SynchronizationEntity s0 && s0.IsDeleted });
            else
            {
                row.Entity = entity;
                row.Deleted = entity is SynchronizationEntity s && s.IsDeleted;
            }
        }
    }

    public sealed class Transaction
    {
        public long Id;
        public User User;
        public DateTime Expires;
        public string Status = "DATA_UPLOAD_TO_SERVER_IN_PROGRESS";
        public readonly List<(int Rank, Action<ServerStore> Apply)> Steps = new List<(int, Action<ServerStore>)>();
    }

    public sealed class ServerStore
    {
        /// <summary>Each bean of the delta: its wire name, its property and its entity type.</summary>
        public static readonly (string Name, PropertyInfo Property, Type Type)[] Beans = typeof(BeansContainer).GetProperties()
            .Select(p => (p.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName ?? p.Name, p, p.PropertyType.GetGenericArguments()[0]))
            .ToArray();

        public readonly object Gate = new object();
        public readonly List<User> Users;
        public readonly Dictionary<long, Project> Projects = new Dictionary<long, Project>();
        public readonly Dictionary<long, FloorPlanFiles> FloorPlans = new Dictionary<long, FloorPlanFiles>();
        public readonly Dictionary<long, StoredImage> Images = new Dictionary<long, StoredImage>();
        public readonly Dictionary<long, Transaction> Transactions = new Dictionary<long, Transaction>();
        public readonly List<string> SurveyApplications;
        public string MinimalClientVersion;
        public TimeSpan SessionLifetime = TimeSpan.FromMinutes(30);
        /// <summary>How long a commit takes; while it runs the transaction reports COMMIT_IN_PROGRESS.</summary>
        public TimeSpan CommitDelay = TimeSpan.Zero;
        /// <summary>While set, the server drops every connection before it answers, as a server that is down.</summary>
        public bool Down;
        public int Logins;

        readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        readonly Dictionary<string, (User User, DateTime Created)> bearerTokens = new Dictionary<string, (User, DateTime)>();
        long nextId = 1;

        public ServerStore(string seedPath)
        {
            var seed = JObject.Parse(File.ReadAllText(seedPath));
            Users = seed["Users"].ToObject<List<User>>();
            SurveyApplications = seed["SurveyApplications"]?.ToObject<List<string>>() ?? new List<string>();
            MinimalClientVersion = (string)seed["MinimalClientVersion"];
            foreach (JObject p in seed["Projects"])
            {
                var project = new Project { Id = (long)p["Details"]["projectId"], Version = 1, Details = (JObject)p["Details"] };
                Projects[project.Id] = project;
                foreach (var (name, _, type) in Beans)
                    if (p["Data"]?[name] is JArray items)
                        foreach (VersionedEntity entity in (IList)items.ToObject(typeof(List<>).MakeGenericType(type)))
                        {
                            entity.Version = 1;
                            project.RowsOf(type).Add(new Row { Entity = entity, CreatedVersion = 1 });
                            nextId = Math.Max(nextId, (entity.Id ?? 0) + 1);
                        }
                foreach (var image in project.Live<PenetrationImageEntity>())
                    Images[image.Id.Value] = new StoredImage { Bytes = Placeholders.Png(64, 48), ContentType = "image/png" };
                foreach (JObject f in (JArray)p["FloorPlans"] ?? new JArray())
                {
                    var plan = f.ToObject<FloorPlanFiles>();
                    plan.ProjectId = project.Id;
                    plan.Image = Placeholders.Png((int)Math.Min(plan.Dimension.Width, 512), (int)Math.Min(plan.Dimension.Height, 512));
                    if (plan.Tiled) plan.Tiles = Placeholders.MbTiles(plan.MinZoom, plan.MaxZoom);
                    FloorPlans[plan.Id] = plan;
                }
            }
            nextId += 1000;
        }

        public long NextId() => nextId++;

        static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));

        /// <summary>A fresh unauthenticated session whose anti-forgery token must come back on login.</summary>
        public Session OpenSession()
        {
            var session = new Session { Id = NewToken(), Csrf = NewToken(), Expires = DateTime.UtcNow.Add(SessionLifetime) };
            sessions[session.Id] = session;
            return session;
        }

        public Session FindSession(string id) => id != null && sessions.TryGetValue(id, out var s) ? s : null;

        /// <summary>Ends every session's lifetime now, as a server restart or timeout would.</summary>
        public void ExpireSessions()
        {
            lock (Gate)
                foreach (var session in sessions.Values)
                    session.Expires = DateTime.UtcNow.AddSeconds(-1);
        }

        public (string Token, DateTime Created) IssueBearer(User user)
        {
            var token = NewToken();
            var created = DateTime.UtcNow;
            bearerTokens[token] = (user, created);
            return (token, created);
        }

        public User CheckBearer(string token)
            => token != null && bearerTokens.TryGetValue(token, out var t) && DateTime.UtcNow - t.Created < TimeSpan.FromMinutes(60) ? t.User : null;

        public bool IsAssigned(Project project, User user)
            => project.Live<Assignment>().Any(a => a.UserId == user.Id && a.IsActive && !a.IsDeleted);

        public IEnumerable<Project> ProjectsOf(User user) => Projects.Values.Where(p => IsAssigned(p, user));

        public ProjectDetailsEntity Details(Project project)
        {
            var details = project.Details.ToObject<ProjectDetailsEntity>();
            details.Version = project.Version;
            return details;
        }

        /// <summary>
        /// The records changed after a version, each in its bean: created, updated or deleted. Every bean is
        /// there; a list with nothing in it is left out (null), which is how the app tells that a bean,
        /// such as the project itself, did not change.
        /// </summary>
        public BeansContainer Delta(Project project, long version)
        {
            var container = new BeansContainer();
            foreach (var (_, property, type) in Beans)
            {
                IList NewList() => (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
                IList created = NewList(), updated = NewList(), deleted = NewList();
                foreach (var row in project.RowsOf(type).Where(r => r.Entity.Version > version))
                {
                    var isNew = row.CreatedVersion > version;
                    if (row.Deleted) { if (!isNew) deleted.Add(row.Entity); }
                    else (isNew ? created : updated).Add(row.Entity);
                }
                var bean = Activator.CreateInstance(property.PropertyType);
                property.PropertyType.GetProperty(nameof(Bean<ProjectEntity>.Created)).SetValue(bean, created.Count > 0 ? created : null);
                property.PropertyType.GetProperty(nameof(Bean<ProjectEntity>.Updated)).SetValue(bean, updated.Count > 0 ? updated : null);
                property.PropertyType.GetProperty(nameof(Bean<ProjectEntity>.Deleted)).SetValue(bean, deleted.Count > 0 ? deleted : null);
                property.SetValue(container, bean);
            }
            return container;
        }

        public Project ProjectOf(long projectId)
            => Projects.TryGetValue(projectId, out var p) ? p : throw new InvalidOperationException($"Unknown project {projectId}");

        /// <summary>A penetration found by its server id or, for one created in the same upload, its local unique id.</summary>
        public (Project Project, PenetrationEntity Penetration) FindPenetration(long? id, string localUniqueId)
        {
            foreach (var project in Projects.Values)
                foreach (var penetration in project.Live<PenetrationEntity>())
                    if ((id > 0 && penetration.Id == id) || (!string.IsNullOrEmpty(localUniqueId) && penetration.LocalUniqueId == localUniqueId))
                        return (project, penetration);
            throw new InvalidOperationException($"Unknown penetration {id} {localUniqueId}");
        }

        public long? HierarchyValueId(Project project, long? id, string localUniqueId)
            => id > 0 || string.IsNullOrEmpty(localUniqueId)
                ? id
                : project.Live<HierarchyValueEntity>().FirstOrDefault(h => h.LocalUniqueId == localUniqueId)?.Id
                  ?? throw new InvalidOperationException($"Unknown hierarchy value {localUniqueId}");

        /// <summary>
        /// The sync error (211) for a penetration whose QR code an item of another label in its
        /// project already carries; items of one label may share a code. Null when there is none.
        /// </summary>
        public SyncFailedErrorResponse QrCodeConflict(PenetrationEntity penetration)
        {
            if (string.IsNullOrEmpty(penetration.QrCode) || !Projects.TryGetValue(penetration.ProjectId, out var project))
                return null;
            var taken = project.Live<PenetrationEntity>().Any(p => p.QrCode == penetration.QrCode && p.PenetrationLabel != penetration.PenetrationLabel
                                                                   && p.Id != penetration.Id && p.LocalUniqueId != penetration.LocalUniqueId);
            return taken
                ? new SyncFailedErrorResponse { EntityType = "Penetration", ErrorCode = 211, Operation = penetration.Id > 0 ? "UPDATE" : "CREATE", ErrorItemBody = JObject.FromObject(penetration) }
                : null;
        }

        /// <summary>Commits now or, with a commit delay, in the background once the delay has passed, as a busy server does.</summary>
        public void StartCommit(Transaction transaction)
        {
            if (CommitDelay <= TimeSpan.Zero)
            {
                Commit(transaction);
                return;
            }
            transaction.Status = "COMMIT_IN_PROGRESS";
            System.Threading.Tasks.Task.Delay(CommitDelay).ContinueWith(_ => { lock (Gate) Commit(transaction); });
        }

        /// <summary>Applies a committed transaction's uploads in dependency order; a failure marks it failed.</summary>
        public void Commit(Transaction transaction)
        {
            try
            {
                foreach (var step in transaction.Steps.OrderBy(s => s.Rank))
                    step.Apply(this);
                transaction.Status = "COMMIT_SUCCESS";
            }
            catch (InvalidOperationException)
            {
                transaction.Status = "COMMIT_FAIL";
            }
        }
    }
}
