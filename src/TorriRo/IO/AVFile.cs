/*
 * Imitates basic text file reads and writes with a static in-memory dictionary keyed by path,
 * shared by all callers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace TorriRo.IO
{
    public class AVFile
    {
        //Emulate basic file IO in memory.
        static Dictionary<string, string> m_FakeFileIO = new Dictionary<string, string>();

        public static void WriteAllText(string path, string contents)
        {
            // Writing to a path that already exists replaces its contents.
            if(m_FakeFileIO.ContainsKey(path))
            {
                m_FakeFileIO[path] = contents;
            }
            else
            {
                m_FakeFileIO.Add(path, contents);
            }
        }

        public static string ReadAllText(string path)
        {
            // Throws KeyNotFoundException for a path that was never written, so call Exists first.
            return m_FakeFileIO[path];
        }

        public static bool Exists(string path)
        {
            return m_FakeFileIO.ContainsKey(path);
        }
    }
}
