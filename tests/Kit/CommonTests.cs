/*
 * Checks two calls of SOLRIFEN.Common.Common. GetCurrentUserWorkDir gives an existing folder whose
 * parent, cut at the last backslash, matches Path.GetDirectoryName. AppendToLog called from 200
 * threads at once leaves one file of 200 lines, each starting with a timestamp to the millisecond.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests.Kit
{
    public class CommonTests
    {
        [Fact]
        public void WorkDir_Exists_AndItsParentByLastBackslashIsItsDirectory()
        {
            string dir = SOLRIFEN.Common.Common.GetCurrentUserWorkDir();
            Assert.True(Directory.Exists(dir));
            string parent = dir.Substring(0, dir.LastIndexOf('\\'));
            Assert.Equal(Path.GetFullPath(Path.GetDirectoryName(dir)), Path.GetFullPath(parent));
        }

        [Fact]
        public void AppendToLog_FromSeveralThreads_KeepsEveryDatedLine()
        {
            string dir = Path.Combine(Path.GetTempPath(), "kitlog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Parallel.For(0, 200, i => SOLRIFEN.Common.Common.AppendToLog(dir, "line " + i));

            // Single asserts that every call wrote to the same one file.
            string[] lines = File.ReadAllLines(Directory.GetFiles(dir).Single());
            Assert.Equal(200, lines.Length);
            Assert.All(lines, l => Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} line \d+$", l));
            Directory.Delete(dir, true);
        }
    }
}
