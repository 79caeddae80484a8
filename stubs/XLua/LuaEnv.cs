// Plain stand-in for XLua's LuaEnv: keeps the loaders and asks them for the module a chunk requires; no Lua is run.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        public readonly List<CustomLoader> Loaders = new List<CustomLoader>();

        public void AddLoader(CustomLoader loader)
        {
            Loaders.Add(loader);
        }

        /// <summary>For a "require 'name'", asks the custom loaders in turn until one gives the module;
        /// returns no results, as a chunk that returns nothing.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", object env = null)
        {
            Match require = Regex.Match(chunk, @"^\s*require\s*\(?\s*['""]([^'""]+)['""]");
            foreach (CustomLoader loader in require.Success ? Loaders : new List<CustomLoader>())
            {
                string name = require.Groups[1].Value;
                if (loader(ref name) != null)
                    break;
            }
            return null;
        }

        public void Tick()
        {
        }

        public void Dispose()
        {
        }
    }
}
