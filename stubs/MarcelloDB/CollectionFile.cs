// Stand-in for the MarcelloDB package: a collection file is one LiteDB database file holding
// the named collections.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using LiteDB;
using MarcelloDB.Index;

namespace MarcelloDB.Collections
{
    public class CollectionFile : IDisposable
    {
        private readonly Lazy<LiteDatabase> _database;
        private readonly Dictionary<string, object> _collections = new Dictionary<string, object>();

        internal CollectionFile(string path)
        {
            Path = path;
            _database = new Lazy<LiteDatabase>(() => new LiteDatabase(new ConnectionString
            {
                Filename = path,
                // Opened per operation, so several sessions (or processes) can use the file.
                Connection = ConnectionType.Shared,
                // Ids compare exactly, as the package's keys do.
                Collation = new Collation(CultureInfo.InvariantCulture.LCID, CompareOptions.Ordinal),
            }));
        }

        public string Path { get; }

        public Collection<T, TID> Collection<T, TID>(string name, Func<T, TID> idFunc)
        {
            lock (_collections)
            {
                if (!_collections.TryGetValue(name, out var collection))
                {
                    collection = new Collection<T, TID>(_database, StoreName(name), idFunc);
                    _collections[name] = collection;
                }
                return (Collection<T, TID>)collection;
            }
        }

        public Collection<T, TID, TIndexDef> Collection<T, TID, TIndexDef>(string name, Func<T, TID> idFunc)
            where TIndexDef : IndexDefinition<T>, new()
        {
            lock (_collections)
            {
                if (!_collections.TryGetValue(name, out var collection))
                {
                    collection = new Collection<T, TID, TIndexDef>(_database, StoreName(name), idFunc);
                    _collections[name] = collection;
                }
                return (Collection<T, TID, TIndexDef>)collection;
            }
        }

        public void Dispose()
        {
            if (_database.IsValueCreated)
                _database.Value.Dispose();
        }

        // LiteDB names take letters, digits and '_' only.
        private static string StoreName(string name)
        {
            var result = new StringBuilder("c_");
            foreach (var c in name)
                result.Append(c < 128 && char.IsLetterOrDigit(c) ? c : '_');
            return result.ToString();
        }
    }
}
