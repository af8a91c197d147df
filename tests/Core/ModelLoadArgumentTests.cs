/*
 * Checks that IntermediateFormatAPI.ModelLoad turns bad paths away with a distinct exception type
 * for each case. A null or empty path gives ArgumentNullException and a path to no file gives
 * FileNotFoundException. An existing folder and a file with an unknown extension both give
 * NotSupportedException.
 */
using System;
using System.IO;
using IntermediateFormat;
using Xunit;

namespace Tests.Core
{
    public class ModelLoadArgumentTests
    {
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void EmptyPathIsRejected(string path)
        {
            Assert.Throws<ArgumentNullException>(() => IntermediateFormatAPI.ModelLoad(path));
        }

        [Fact]
        public void MissingFileIsRejected()
        {
            // A fresh Guid name in the temp folder that is never created, so the file cannot
            // exist.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wlkx");
            Assert.Throws<FileNotFoundException>(() => IntermediateFormatAPI.ModelLoad(path));
        }

        [Fact]
        public void FolderNeedsAType()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                Assert.Throws<NotSupportedException>(() => IntermediateFormatAPI.ModelLoad(dir));
            }
            finally { Directory.Delete(dir); }
        }

        [Fact]
        public void UnknownExtensionIsRejected()
        {
            // GetTempFileName creates an empty file ending in .tmp, which is why the message is
            // checked for that extension; the finally deletes the file.
            var path = Path.GetTempFileName();
            try
            {
                var ex = Assert.Throws<NotSupportedException>(() => IntermediateFormatAPI.ModelLoad(path));
                Assert.Contains(".tmp", ex.Message);
            }
            finally { File.Delete(path); }
        }
    }
}
