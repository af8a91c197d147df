/*
 * Loads a small text model through the native IntermediateFormat API and walks the returned scene:
 * names, GUIDs, node counts, property groups and their key-value pairs. The same text is accepted
 * under three file extensions, GUID regeneration fills only blank GUIDs, and malformed text makes
 * ModelLoad return IntPtr.Zero. Scene pointers are released with If_DestroyScene and temp files
 * are deleted in finally.
 */
using System;
using System.IO;
using IntermediateFormat;
using Xunit;

namespace Tests.Native
{
    public class ModelLoadTests
    {
        // Root with a GUID and two property groups, one child without a GUID, one grandchild; a value-less
        // pair and escaped / non-ASCII text.
        const string Model =
            "MODELTEXT 1\n" +
            "node\tPlant\tguid-root\n" +
            "  group\tGeneral\n" +
            "    prop\tName\t泵房\n" +
            "    prop\tNote\ta\\tb\n" +
            "  group\tDesign\n" +
            "    prop\tPressure\n" +
            "  node\tPump-1\t\n" +
            "    node\tValve\tguid-valve\n" +
            "      group\tGeneral\n" +
            "        prop\tSize\tDN50\n" +
            "    end\n" +
            "  end\n" +
            "end\n";

        /// <summary>
        /// Each call makes a unique temp path, so theory cases and tests never share a file.
        /// </summary>
        static string Write(string ext, string text)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
            File.WriteAllText(path, text);
            return path;
        }

        [Theory]
        [InlineData(".wlkx")]
        [InlineData(".wlk")]
        [InlineData(".msv")]
        public void ModelLoadReadsTreeAndProperties(string ext)
        {
            var path = Write(ext, Model);
            var scene = IntermediateFormatAPI.ModelLoad(path);
            try
            {
                Assert.NotEqual(IntPtr.Zero, scene);
                var root = IntermediateFormatAPI.If_GetSceneRoot(scene);
                Assert.Equal("Plant", IntermediateFormatAPI.If_GetNodeName(root));
                Assert.Equal("guid-root", IntermediateFormatAPI.If_GetNodeGuid(root));
                // A count of 3 means Plant, Pump-1 and Valve: the whole subtree including the
                // root. If_GetChildCount below gives 1, counting direct children only.
                Assert.Equal(3u, IntermediateFormatAPI.If_GetNodeCount(root));
                Assert.Equal(2u, IntermediateFormatAPI.If_GetNodePropertyGroupCount(root));

                var general = IntermediateFormatAPI.If_GetNodePropertyGroup(root, 0);
                Assert.Equal("General", IntermediateFormatAPI.If_GetPropertyGroupName(general));
                Assert.Equal(2, IntermediateFormatAPI.If_GetPropertyGroupKeyValueCount(general));
                IntermediateFormatAPI.If_GetPropertyGroupKeyValue(general, 0, out var key, out var value);
                Assert.Equal(("Name", "泵房"), (key, value));
                IntermediateFormatAPI.If_GetPropertyGroupKeyValue(general, 1, out key, out value);
                // In the file, the note is a backslash followed by t; loading turns that into a
                // real tab.
                Assert.Equal(("Note", "a\tb"), (key, value));
                IntermediateFormatAPI.If_GetPropertyGroupKeyValue(IntermediateFormatAPI.If_GetNodePropertyGroup(root, 1), 0, out key, out value);
                // A prop line with no value field gives an empty string.
                Assert.Equal(("Pressure", ""), (key, value));

                Assert.Equal(1u, IntermediateFormatAPI.If_GetChildCount(root));
                var pump = IntermediateFormatAPI.If_GetChildNode(root, 0);
                Assert.Equal("Pump-1", IntermediateFormatAPI.If_GetNodeName(pump));
                // The trailing empty field after Pump-1 becomes an empty GUID.
                Assert.Equal("", IntermediateFormatAPI.If_GetNodeGuid(pump));
                var valve = IntermediateFormatAPI.If_GetChildNode(pump, 0);
                Assert.Equal("Valve", IntermediateFormatAPI.If_GetNodeName(valve));
                IntermediateFormatAPI.If_GetPropertyGroupKeyValue(IntermediateFormatAPI.If_GetNodePropertyGroup(valve, 0), 0, out key, out value);
                Assert.Equal(("Size", "DN50"), (key, value));
            }
            finally
            {
                // The guard covers a failed load, where ModelLoad returned IntPtr.Zero and there
                // is no scene to destroy.
                if (scene != IntPtr.Zero) IntermediateFormatAPI.If_DestroyScene(scene);
                File.Delete(path);
            }
        }

        [Fact]
        public void RegenSceneGuidFillsOnlyMissingGuids()
        {
            var path = Write(".wlkx", Model);
            var scene = IntermediateFormatAPI.ModelLoad(path);
            try
            {
                // Only the pump's GUID is blank, so it must become a parsable GUID while the two
                // given GUIDs stay as they were.
                IntermediateFormatAPI.If_RegenSceneGuid(scene, false);
                var root = IntermediateFormatAPI.If_GetSceneRoot(scene);
                var pump = IntermediateFormatAPI.If_GetChildNode(root, 0);
                Assert.Equal("guid-root", IntermediateFormatAPI.If_GetNodeGuid(root));
                Assert.True(Guid.TryParse(IntermediateFormatAPI.If_GetNodeGuid(pump), out _));
                Assert.Equal("guid-valve", IntermediateFormatAPI.If_GetNodeGuid(IntermediateFormatAPI.If_GetChildNode(pump, 0)));
            }
            finally
            {
                IntermediateFormatAPI.If_DestroyScene(scene);
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("node\tA\t\nend\n")]                       // no header line
        [InlineData("MODELTEXT 1\nnode\tA\t\n")]               // node left open
        [InlineData("MODELTEXT 1\nnode\tA\t\n  prop\tk\tv\nend\n")] // pair outside a group
        [InlineData("MODELTEXT 1\nnode\tA\t\nend\nnode\tB\t\nend\n")] // two roots
        [InlineData("MODELTEXT 1\nnode\tA\\x\t\nend\n")]        // unknown escape
        public void MalformedFileGivesZero(string text)
        {
            var path = Write(".wlkx", text);
            try
            {
                // A malformed file is reported as a zero pointer, not an exception, so nothing
                // needs destroying here.
                Assert.Equal(IntPtr.Zero, IntermediateFormatAPI.ModelLoad(path));
            }
            finally { File.Delete(path); }
        }
    }
}
