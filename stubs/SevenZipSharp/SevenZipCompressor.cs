// Stand-in for SevenZip.SevenZipCompressor of the SevenZipSharp library (which wraps the native 7z.dll and cannot be
// had here): compresses a directory into a zip archive through SharpZipLib (ZipCrypto encryption when a password is
// given, as the original uses for zip), whatever the archive's name.
using ICSharpCode.SharpZipLib.Zip;

namespace SevenZip
{
    public class SevenZipCompressor : SevenZipBase
    {
        /// <summary>
        /// Writes every file under <paramref name="directory"/>, with its subfolders, into the zip archive
        /// <paramref name="archiveName"/>, paths relative to the directory. An empty password means no encryption.
        /// </summary>
        public void CompressDirectory(string directory, string archiveName, string password)
        {
            FastZip zip = new FastZip();
            if (!string.IsNullOrEmpty(password))
            {
                zip.Password = password;
                zip.EntryEncryptionMethod = ZipEncryptionMethod.ZipCrypto;
            }
            zip.CreateZip(archiveName, directory, true, null);
        }
    }
}
