// Plain stand-in for XLua's LuaEnv: keeps the loaders, the chunks it is given and the modules they require (through the custom loaders); no Lua is run.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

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

        /// <summary>Keeps the chunk, and for a "require 'name'" the module that the first custom loader giving one gives;
        /// returns no results, as a chunk that returns nothing.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", object env = null)
        {
            Chunks.Add(chunk);
            Match require = Regex.Match(chunk, @"^\s*require\s*\(?\s*['""]([^'""]+)['""]");
            foreach (CustomLoader loader in require.Success ? Loaders : new List<CustomLoader>())
            {
                string name = require.Groups[1].Value;
                byte[] module = loader(ref name);
                if (module != null)
                {
                    Chunks.Add(Encoding.UTF8.GetString(module));
                    break;
                }
            }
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
