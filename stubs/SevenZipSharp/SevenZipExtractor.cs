// Stand-in for SevenZip.SevenZipExtractor of the SevenZipSharp library (which wraps the native 7z.dll and cannot be
// had here): lists and extracts the entries of a zip archive through SharpZipLib, with its password if it has one.
// Archives of other formats are refused as not supported.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace SevenZip
{
    /// <summary>One entry of the archive.</summary>
    public struct ArchiveFileInfo
    {
        /// <summary>The entry's index in the archive, as ExtractFiles takes it.</summary>
        public int Index { get; internal set; }
    }

    public sealed class SevenZipExtractor : SevenZipBase, IDisposable
    {
        private ZipFile _zipFile;
        private ReadOnlyCollection<ArchiveFileInfo> _archiveFileData;

        public SevenZipExtractor(string archiveFullName)
            : this(archiveFullName, null)
        {
        }

        public SevenZipExtractor(string archiveFullName, string password)
        {
            if (!File.Exists(archiveFullName))
            {
                throw new ArgumentException("The archive file does not exist: " + archiveFullName);
            }
            if (!IsZip(archiveFullName))
            {
                throw new NotSupportedException("The archive format of " + archiveFullName + " is not supported: only zip archives can be opened.");
            }
            this._zipFile = new ZipFile(archiveFullName);
            if (!string.IsNullOrEmpty(password))
            {
                this._zipFile.Password = password;
            }
        }

        /// <summary>The archive's entries (files and folders), in archive order.</summary>
        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData
        {
            get
            {
                if (this._archiveFileData == null)
                {
                    List<ArchiveFileInfo> entries = new List<ArchiveFileInfo>();
                    foreach (ZipEntry entry in this._zipFile)
                    {
                        entries.Add(new ArchiveFileInfo { Index = (int)entry.ZipFileIndex });
                    }
                    this._archiveFileData = entries.AsReadOnly();
                }
                return this._archiveFileData;
            }
        }

        /// <summary>
        /// Extracts the entries with the given indexes below <paramref name="directory"/>, keeping their folders. An entry
        /// whose path would lead outside the directory is skipped. A wrong or missing password throws.
        /// </summary>
        public void ExtractFiles(string directory, params int[] indexes)
        {
            string root = Path.GetFullPath(directory);
            string rootWithSeparator = root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (int index in indexes)
            {
                ZipEntry entry = this._zipFile[index];
                string target = Path.GetFullPath(Path.Combine(root, entry.Name.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar)));
                if (!target.StartsWith(rootWithSeparator, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (entry.IsDirectory)
                {
                    Directory.CreateDirectory(target);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (Stream input = this._zipFile.GetInputStream(entry))
                using (FileStream output = File.Create(target))
                {
                    StreamUtils.Copy(input, output, new byte[4096]);
                }
            }
        }

        public void Dispose()
        {
            if (this._zipFile != null)
            {
                this._zipFile.Close();
                this._zipFile = null;
            }
        }

        /// <summary>A zip archive starts with a local entry, an empty archive's end record or a spanning mark.</summary>
        private static bool IsZip(string fileName)
        {
            byte[] head = new byte[4];
            using (FileStream stream = File.OpenRead(fileName))
            {
                if (stream.Read(head, 0, 4) != 4 || head[0] != 'P' || head[1] != 'K')
                {
                    return false;
                }
            }
            return (head[2] == 3 && head[3] == 4) || (head[2] == 5 && head[3] == 6) || (head[2] == 7 && head[3] == 8);
        }
    }
}
