using System;
using System.IO;
using System.Text;
using ProgramInfo.Entity;
using Xunit;

// ConstValue.CurLang is shared by all tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProgramInfo.Tests
{
    internal static class TestIni
    {
        /// <summary>
        /// Writes the ini lines to name.ini beside the tests and opens it as the host does.
        /// </summary>
        public static ProgramFile Open(string name, params string[] lines)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name + ".ini");
            File.WriteAllLines(path, lines, Encoding.UTF8);
            return new ProgramFile(path);
        }
    }
}
