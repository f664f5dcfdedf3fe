using System.IO;

namespace Evnevio.Common
{
    /// <summary>
    /// The other half of FilePersistance: the save that Save(string) hands on to.
    /// </summary>
    internal partial class FilePersistance<T1, T2, T3, T4>
    {
        /// <summary>
        /// Saves to the file named last. The class holds no message buffer, so the file gets the
        /// file version only (guess: the original half is not in the repository).
        /// </summary>
        private void Save()
        {
            File.WriteAllText(_fileName, _fileVersion == null ? string.Empty : _fileVersion.ToString());
        }
    }
}
