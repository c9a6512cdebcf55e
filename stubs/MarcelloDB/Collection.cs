// Stand-in for the MarcelloDB package: a collection of objects keyed by an id function. Each
// object is kept as a LiteDB document { _id: the id as invariant text, type, json }, where json
// is the object's public properties (Newtonsoft.Json) and type its runtime class, so an object
// stored through a base-class collection comes back as the class it was stored as.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using LiteDB;
using MarcelloDB.Index;
using Newtonsoft.Json;

namespace MarcelloDB.Collections
{
    public class Collection<T, TID>
    {
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.None,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            // Lists a constructor fills are replaced by the stored ones, not appended to.
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind,
            // A property whose getter or setter throws is skipped instead of losing the object.
            Error = (sender, e) =>
            {
                if (e.ErrorContext.Member != null)
                    e.ErrorContext.Handled = true;
            },
        };

        private static readonly ConcurrentDictionary<string, Type> Types = new ConcurrentDictionary<string, Type>();

        private readonly Lazy<LiteDatabase> _database;
        private readonly string _name;
        private readonly Func<T, TID> _idFunc;

        internal Collection(Lazy<LiteDatabase> database, string name, Func<T, TID> idFunc)
        {
            _database = database;
            _name = name;
            _idFunc = idFunc;
        }

        private ILiteCollection<BsonDocument> Documents => _database.Value.GetCollection(_name);

        /// <summary>A snapshot of every stored object, in id order.</summary>
        public IEnumerable<T> All
        {
            get
            {
                var result = new List<T>();
                foreach (var document in Documents.FindAll())
                    result.Add(FromDocument(document));
                return result;
            }
        }

        /// <summary>The stored object with this id, or default(T).</summary>
        public T Find(TID id)
        {
            var document = Documents.FindById(Key(id));
            return document == null ? default(T) : FromDocument(document);
        }

        /// <summary>Inserts the object, or replaces the one stored under the same id.</summary>
        public void Persist(T obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            var type = obj.GetType();
            var document = new BsonDocument
            {
                ["_id"] = Key(_idFunc(obj)),
                ["type"] = $"{type.FullName}, {type.Assembly.GetName().Name}",
                ["json"] = JsonConvert.SerializeObject(obj, type, JsonSettings),
            };
            Documents.Upsert(document);
        }

        /// <summary>Removes the object stored under this id; nothing happens when there is none.</summary>
        public void Destroy(TID id)
        {
            Documents.Delete(Key(id));
        }

        private static BsonValue Key(TID id)
        {
            if (id == null)
                throw new ArgumentNullException(nameof(id), "An object's id must not be null.");
            return new BsonValue(Convert.ToString(id, CultureInfo.InvariantCulture));
        }

        private static T FromDocument(BsonDocument document)
        {
            var type = ResolveType(document["type"].AsString);
            return (T)JsonConvert.DeserializeObject(document["json"].AsString, type, JsonSettings);
        }

        private static Type ResolveType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return typeof(T);
            return Types.GetOrAdd(typeName, name =>
            {
                Type type = null;
                try
                {
                    type = Type.GetType(name, false);
                }
                catch (Exception)
                {
                }
                return type != null && typeof(T).IsAssignableFrom(type) ? type : typeof(T);
            });
        }
    }

    public class Collection<T, TID, TIndexDef> : Collection<T, TID> where TIndexDef : IndexDefinition<T>, new()
    {
        internal Collection(Lazy<LiteDatabase> database, string name, Func<T, TID> idFunc)
            : base(database, name, idFunc)
        {
        }
    }
}
