// Plain stand-in for XLua's LuaEnv: keeps the loaders and the chunks it is given; no Lua is run.
using System;
using System.Collections.Generic;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        public readonly List<CustomLoader> Loaders = new List<CustomLoader>();
        public readonly List<string> Chunks = new List<string>();
        public bool Disposed;

        public void AddLoader(CustomLoader loader)
        {
            Loaders.Add(loader);
        }

        /// <summary>Keeps the chunk; returns no results, as a chunk that returns nothing.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", object env = null)
        {
            Chunks.Add(chunk);
            return null;
        }

        public void Tick()
        {
        }

        public void Dispose()
        {
            Disposed = true;
        }
    }
}
