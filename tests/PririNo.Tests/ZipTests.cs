/*
 * Tests the zip helpers in ConfigurationUtility against archives built on the fly with
 * SharpZipLib. xUnit creates a new instance for each test, so the constructor gives every test a
 * fresh temporary folder and Dispose deletes it with everything written inside.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using PririNo;
using Xunit;

namespace PririNo.Tests
{
    public class ZipTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "PririNoZip_" + Guid.NewGuid().ToString("N"));

        public ZipTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Writes each named entry with the text "content of " plus its name. A null password
        /// leaves the entries unencrypted, so the same helper builds both plain and locked
        /// archives.
        /// </summary>
        private string MakeZip(string name, string password, params string[] entryNames)
        {
            string path = Path.Combine(folder, name);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                zip.Password = password;
                foreach (string entryName in entryNames)
                {
                    zip.PutNextEntry(new ZipEntry(entryName));
                    byte[] data = Encoding.ASCII.GetBytes("content of " + entryName);
                    zip.Write(data, 0, data.Length);
                }
            }
            return path;
        }

        [Fact]
        public void PasswordProtectedZipIsDetected()
        {
            Assert.True(ConfigurationUtility.IsPasswordProtectedZipFile(MakeZip("locked.zip", "secret", "fw.bin")));
            Assert.False(ConfigurationUtility.IsPasswordProtectedZipFile(MakeZip("plain.zip", null, "fw.bin")));
        }

        [Fact]
        public void PlainZipIsUnzippedWithoutItsIniFilesAndDeletedAfterwards()
        {
            string zipPath = MakeZip("firmware.zip", null, "fw.bin", "sub/readme.txt", "settings.ini");
            string output = Path.Combine(folder, "out");

            // The last argument, true, deletes the zip after extraction. Entries ending in .ini
            // are skipped, and folder paths inside the archive are recreated under the output
            // directory.
            Assert.True(ConfigurationUtility.UnZipFiles(zipPath, output, true));

            Assert.Equal("content of fw.bin", File.ReadAllText(Path.Combine(output, "fw.bin")));
            Assert.Equal("content of sub/readme.txt", File.ReadAllText(Path.Combine(output, "sub", "readme.txt")));
            Assert.False(File.Exists(Path.Combine(output, "settings.ini")));
            Assert.False(File.Exists(zipPath));
        }

        [Fact]
        public void EncryptedZipUnzipsWithItsPasswordOnly()
        {
            string zipPath = MakeZip("locked.zip", "secret", "fw.bin");

            // A wrong password gives false rather than an exception. Passing false as the last
            // argument keeps the archive, so the second call can still open it.
            Assert.False(ConfigurationUtility.UnZipFiles(zipPath, Path.Combine(folder, "wrong"), "other", false));
            Assert.True(ConfigurationUtility.UnZipFiles(zipPath, Path.Combine(folder, "right"), "secret", false));
            Assert.Equal("content of fw.bin", File.ReadAllText(Path.Combine(folder, "right", "fw.bin")));
        }
    }
}
