/*
 * Checks eZReportor's resources and serializer. Every key passed to GetString with a literal
 * default in the eZReportor sources must have a non-empty English text, and a field map must
 * survive a round trip through Serializer.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using eZReportor;
using Xunit;

namespace Tests.Report
{
    [Collection("Report")]
    public class ResourceTests
    {
        [Fact]
        public void EveryKeyAskedOfGetStringHasAnEnglishText()
        {
            // In English GetString fails on a key missing from ResStr, so every key the code asks
            // for must be there.
            string dir = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(ThisFile())));
            // Three directory steps up from this file is the folder that holds the eZReportor
            // project. The regex captures the first string argument of each GetString call whose
            // second argument is a string literal.
            var keys = Directory.GetFiles(Path.Combine(dir, "eZReportor", "src"), "*.cs")
                .SelectMany(file => Regex.Matches(File.ReadAllText(file), "GetString\\(\"([^\"]+)\",\\s*\"").Cast<Match>())
                .Select(match => match.Groups[1].Value)
                .Distinct();
            var resources = new ResourceManager("eZReportor.ResStr", typeof(Program).Assembly);
            // Keys are looked up in the invariant culture, and a null or empty text counts as
            // missing.
            var missing = keys.Where(key => string.IsNullOrEmpty(resources.GetString(key, System.Globalization.CultureInfo.InvariantCulture))).ToList();
            Assert.Empty(missing);
        }

        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time, so the test can find
        /// the sources without any configured path.
        /// </summary>
        private static string ThisFile([CallerFilePath] string path = "")
        {
            return path;
        }

        [Fact]
        public void FieldMapSurvivesSerializerRoundTrip()
        {
            var map = new Dictionary<string, FieldSet> { { "Qty", new FieldSet { Source = "[Count]" } }, { "Name", new FieldSet() } };
            var back = Serializer.DeserializeObject(Serializer.SerializeObject(map)) as Dictionary<string, FieldSet>;
            // Key order and an empty Source both survive the round trip.
            Assert.Equal(new[] { "Qty", "Name" }, back.Keys);
            Assert.Equal("[Count]", back["Qty"].Source);
            Assert.Equal("", back["Name"].Source);
        }
    }
}
