// Stand-in for the MarcelloDB package: a Session over a data folder, one store file per
// collection file name (session["name.dat"]).
using System;
using System.Collections.Generic;
using System.IO;
using MarcelloDB.Collections;
using MarcelloDB.Platform;

namespace MarcelloDB
{
    public class Session : IDisposable
    {
        private readonly Dictionary<string, CollectionFile> _files = new Dictionary<string, CollectionFile>();
        private readonly object _sync = new object();
        private bool _disposed;

        public Session(IPlatform platform, string rootPath)
        {
            Platform = platform;
            RootPath = Path.GetFullPath(rootPath);
            Directory.CreateDirectory(RootPath);
        }

        public IPlatform Platform { get; }
        public string RootPath { get; }

        /// <summary>The collection file stored as RootPath/fileName, opened on first use.</summary>
        public CollectionFile this[string fileName]
        {
            get
            {
                lock (_sync)
                {
                    if (_disposed)
                        throw new ObjectDisposedException(nameof(Session));
                    if (!_files.TryGetValue(fileName, out var file))
                    {
                        file = new CollectionFile(Path.Combine(RootPath, fileName));
                        _files[fileName] = file;
                    }
                    return file;
                }
            }
        }

        /// <summary>
        /// Every write is committed to disk when it is made, so the transaction only runs the
        /// action, serialised with other transactions of this session.
        /// </summary>
        public void Transaction(Action action)
        {
            lock (_sync)
            {
                action();
            }
        }

        public void Dispose()
        {
            lock (_sync)
            {
                if (_disposed)
                    return;
                _disposed = true;
                foreach (var file in _files.Values)
                    file.Dispose();
                _files.Clear();
            }
        }
    }
}
