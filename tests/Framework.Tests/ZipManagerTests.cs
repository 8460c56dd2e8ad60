using System;
using System.IO;
using System.IO.Compression;
using Nokia.CareSuite.Framework.Zip;
using Xunit;

namespace Framework.Tests
{
    public class ZipManagerTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "ZipManagerTests_" + Guid.NewGuid().ToString("N"));

        public ZipManagerTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "source", "sub"));
            File.WriteAllText(Path.Combine(root, "source", "sub", "a.txt"), "hello");
            File.WriteAllText(Path.Combine(root, "source", "b.txt"), "world");
            ZipFile.CreateFromDirectory(Path.Combine(root, "source"), Path.Combine(root, "package.zip"));
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        [Fact]
        public void ExtractAllWritesEveryFileUnderTheOutputFolderAndOverwrites()
        {
            string output = Path.Combine(root, "output");
            Directory.CreateDirectory(Path.Combine(output, "sub"));
            File.WriteAllText(Path.Combine(output, "sub", "a.txt"), "old");

            ZipManager.ExtractAll(Path.Combine(root, "package.zip"), output);

            Assert.Equal("hello", File.ReadAllText(Path.Combine(output, "sub", "a.txt")));
            Assert.Equal("world", File.ReadAllText(Path.Combine(output, "b.txt")));
            Assert.Equal(10, ZipManager.GetUncompressedSize(Path.Combine(root, "package.zip")));
        }

        [Fact]
        public void CreateZipFileWithRelativePathWritesTheArchive()
        {
            string target = Path.Combine(root, "created.zip");
            string relative = Uri.UnescapeDataString(new Uri(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar).MakeRelativeUri(new Uri(target)).ToString());

            ZipManager.CreateZipFile(relative, Path.Combine(root, "source"), new[] { Path.Combine(root, "source", "b.txt") });

            Assert.True(File.Exists(target));
        }

        [Fact]
        public void ExtractFileToStreamOfMissingFileFailsWithFileNotFound()
        {
            Exception error = Assert.Throws<InvalidOperationException>(() => ZipManager.ExtractFileToStream(Path.Combine(root, "package.zip"), "missing.txt"));

            Assert.IsType<FileNotFoundException>(error.InnerException);
        }
    }
}
