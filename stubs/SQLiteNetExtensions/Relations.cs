// Stands in for SQLiteNetExtensions: finds the relationships of a type by reflection and reads or deletes them over a sqlite-net SQLiteConnection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SQLiteNetExtensions.Extensions
{
    internal enum RelationKind { ManyToOne, OneToOne, OneToMany }

    /// <summary>One relationship property. FkOnOwner: the key is on the declaring type and holds the target's primary key;
    /// otherwise the key is on the target (element) type and holds the owner's primary key.</summary>
    internal sealed class Relation
    {
        public PropertyInfo Property;
        public RelationshipAttribute Attribute;
        public RelationKind Kind;
        public Type Target;
        public PropertyInfo ForeignKey;
        public bool FkOnOwner;
        public PropertyInfo Inverse;
        public bool Has(CascadeOperation op) => (Attribute.CascadeOperations & op) == op;
    }

    internal static class Relations
    {
        static readonly Dictionary<Type, List<Relation>> cache = new Dictionary<Type, List<Relation>>();

        public static List<Relation> Of(Type type)
        {
            lock (cache)
            {
                if (cache.TryGetValue(type, out var found)) return found;
                var list = new List<Relation>();
                cache[type] = list; // registered first so that self and mutual references terminate
                foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    var attr = p.GetCustomAttribute<RelationshipAttribute>(true);
                    if (attr != null) list.Add(Build(type, p, attr));
                }
                foreach (var r in list) r.Inverse = FindInverse(type, r);
                return list;
            }
        }

        static Relation Build(Type owner, PropertyInfo p, RelationshipAttribute attr)
        {
            var r = new Relation { Property = p, Attribute = attr };
            if (attr is OneToManyAttribute)
            {
                r.Kind = RelationKind.OneToMany;
                r.Target = ElementType(p.PropertyType)
                    ?? throw new InvalidOperationException($"[OneToMany] {owner.Name}.{p.Name} must be a list or array");
                r.ForeignKey = FindKey(r.Target, owner, attr.InverseForeignKey, owner.Name + "Id");
            }
            else
            {
                // Every relationship attribute that is neither [OneToMany] nor [OneToOne] becomes
                // ManyToOne here, whereas the library reads a [ManyToMany] property through an
                // intermediate table and a [TextBlob] property from serialized text.
                r.Kind = attr is OneToOneAttribute ? RelationKind.OneToOne : RelationKind.ManyToOne;
                r.Target = p.PropertyType;
                r.ForeignKey = FindKey(owner, r.Target, attr.ForeignKey, p.Name + "Id", r.Target.Name + "Id");
                r.FkOnOwner = r.ForeignKey != null;
                if (r.ForeignKey == null && r.Kind == RelationKind.OneToOne)
                    r.ForeignKey = FindKey(r.Target, owner, attr.InverseForeignKey, owner.Name + "Id");
            }
            if (r.ForeignKey == null)
                throw new InvalidOperationException($"No [ForeignKey] found for relationship {owner.Name}.{p.Name}");
            return r;
        }

        /// <summary>The key on 'on' that points at 'pointsTo': the named one, else the one [ForeignKey(typeof(pointsTo))] marks
        /// (a conventional name breaks a tie), else a property with a conventional name.</summary>
        static PropertyInfo FindKey(Type on, Type pointsTo, string name, params string[] conventional)
        {
            if (!string.IsNullOrEmpty(name))
                return on.GetProperty(name) ?? throw new InvalidOperationException($"{on.Name} has no foreign key property {name}");
            var marked = on.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(q => q.GetCustomAttribute<ForeignKeyAttribute>(true)?.ForeignType.IsAssignableFrom(pointsTo) == true).ToList();
            if (marked.Count == 1) return marked[0];
            var pool = marked.Count > 1 ? marked : on.GetProperties(BindingFlags.Public | BindingFlags.Instance).ToList();
            return conventional.Select(c => pool.FirstOrDefault(q => q.Name == c)).FirstOrDefault(q => q != null)
                ?? marked.FirstOrDefault();
        }

        /// <summary>The relationship on the other side sharing the same key, or the one InverseProperty names ("" means none).</summary>
        static PropertyInfo FindInverse(Type owner, Relation r)
        {
            if (r.Attribute.InverseProperty == "" || r.Kind == RelationKind.ManyToOne) return null;
            if (r.Attribute.InverseProperty != null) return r.Target.GetProperty(r.Attribute.InverseProperty);
            var other = r.Target == owner ? Of(owner) : Of(r.Target);
            return other.FirstOrDefault(o => o.Property != r.Property && o.ForeignKey.Name == r.ForeignKey.Name && o.FkOnOwner != r.FkOnOwner
                                             && o.Kind != RelationKind.OneToMany && o.Property.PropertyType.IsAssignableFrom(owner))?.Property;
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetElementType();
            if (t == typeof(string)) return null;
            var e = new[] { t }.Concat(t.GetInterfaces()).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return e?.GetGenericArguments()[0];
        }

        static object KeyOf(SQLiteConnection conn, object element)
        {
            var pk = conn.GetMapping(element.GetType()).PK ?? throw new InvalidOperationException($"{element.GetType().Name} has no primary key");
            return pk.GetValue(element);
        }

        // ---------- reading ----------

        public static T FindWithChildren<T>(SQLiteConnection conn, object pk, bool recursive) where T : new()
        {
            var element = conn.Find<T>(pk);
            if (element != null) GetChildren(conn, element, recursive);
            return element;
        }

        public static List<T> GetAllWithChildren<T>(SQLiteConnection conn, Expression<Func<T, bool>> filter, bool recursive) where T : new()
        {
            var query = conn.Table<T>();
            var list = (filter == null ? query : query.Where(filter)).ToList();
            foreach (var element in list) GetChildren(conn, element, recursive);
            return list;
        }

        public static void GetChildren(SQLiteConnection conn, object element, bool recursive)
        {
            if (element == null) return;
            var seen = new Dictionary<(Type, object), object>();
            var pk = KeyOf(conn, element);
            if (pk != null) seen[(element.GetType(), pk)] = element;
            Fill(conn, element, recursive, seen);
        }

        /// <summary>Fills every relationship of element; follows a loaded object further when recursive or CascadeRead.
        /// Objects already loaded in this call are reused, so cycles end.</summary>
        static void Fill(SQLiteConnection conn, object element, bool recursive, Dictionary<(Type, object), object> seen)
        {
            foreach (var r in Of(element.GetType()))
            {
                var fresh = new List<object>();
                var related = Load(conn, element, r, seen, fresh);
                if (r.Kind == RelationKind.OneToMany) r.Property.SetValue(element, ToCollection(r, related));
                else r.Property.SetValue(element, related.FirstOrDefault());
                if (r.Inverse != null)
                    foreach (var o in related) r.Inverse.SetValue(o, element);
                // Loaded objects are filled further when recursive is set or when the relationship
                // carries CascadeRead. In the library, a recursive read goes on only through
                // relationships marked CascadeRead, and a non-recursive read loads one level only.
                if (recursive || r.Has(CascadeOperation.CascadeRead))
                    foreach (var o in fresh) Fill(conn, o, recursive, seen);
            }
        }

        /// <summary>The rows this relationship refers to; newly read ones are added to 'fresh'.</summary>
        static List<object> Load(SQLiteConnection conn, object element, Relation r, Dictionary<(Type, object), object> seen, List<object> fresh)
        {
            var result = new List<object>();
            var map = conn.GetMapping(r.Target);
            if (r.FkOnOwner)
            {
                var key = r.ForeignKey.GetValue(element);
                if (key == null) return result;
                if (seen.TryGetValue((r.Target, key), out var known)) { result.Add(known); return result; }
                var row = conn.Find(key, map);
                if (row != null) { seen[(r.Target, key)] = row; fresh.Add(row); result.Add(row); }
                return result;
            }
            var pk = KeyOf(conn, element);
            if (pk == null) return result;
            var column = map.FindColumnWithPropertyName(r.ForeignKey.Name)
                ?? throw new InvalidOperationException($"{r.Target.Name}.{r.ForeignKey.Name} is not a column");
            var sql = $"select * from \"{map.TableName}\" where \"{column.Name}\" = ?" + (r.Kind == RelationKind.OneToOne ? " limit 1" : "");
            foreach (var row in conn.Query(map, sql, pk))
            {
                var key = map.PK?.GetValue(row);
                if (key != null && seen.TryGetValue((r.Target, key), out var known)) { result.Add(known); continue; }
                if (key != null) seen[(r.Target, key)] = row;
                fresh.Add(row);
                result.Add(row);
            }
            return result;
        }

        static object ToCollection(Relation r, List<object> items)
        {
            var type = r.Property.PropertyType;
            if (type.IsArray)
            {
                var array = Array.CreateInstance(r.Target, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                return array;
            }
            var list = (IList)Activator.CreateInstance(type.IsInterface || type.IsAbstract ? typeof(List<>).MakeGenericType(r.Target) : type);
            foreach (var o in items) list.Add(o);
            return list;
        }

        // ---------- deleting ----------

        /// <summary>Deletes the objects by primary key in one transaction. A relationship is followed when it carries
        /// CascadeDelete, or, for rows that depend on the object (OneToMany, OneToOne keyed on the other side), when recursive.</summary>
        public static void DeleteAll(SQLiteConnection conn, IEnumerable objects, bool recursive)
        {
            var items = objects.Cast<object>().Where(o => o != null).ToList();
            if (items.Count == 0) return;
            var done = new HashSet<(Type, object)>();
            conn.RunInTransaction(() => { foreach (var o in items) Delete(conn, o, recursive, done); });
        }

        static void Delete(SQLiteConnection conn, object element, bool recursive, HashSet<(Type, object)> done)
        {
            var pk = KeyOf(conn, element);
            if (pk == null || !done.Add((element.GetType(), pk))) return;
            foreach (var r in Of(element.GetType()))
            {
                // A relationship carrying CascadeDelete is followed even when recursive is false,
                // and one whose key lies on the other side is followed when recursive is true even
                // without CascadeDelete. The library cascades a delete only when recursive is set
                // and the relationship carries CascadeDelete.
                if (!r.Has(CascadeOperation.CascadeDelete) && !(recursive && !r.FkOnOwner)) continue;
                foreach (var o in Load(conn, element, r, new Dictionary<(Type, object), object>(), new List<object>()))
                    Delete(conn, o, recursive, done);
            }
            conn.Delete(element);
        }
    }
}
