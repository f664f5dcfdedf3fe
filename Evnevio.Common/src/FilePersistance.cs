/*
 * Checks file names for loading and saving a message buffer and explicitly implements the
 * four-type message persistence interface. Save(string) stores the name in a field before calling
 * the parameterless Save overload, so the name is set first; Load(string) only verifies that the
 * file exists.
 */
using System;
using System.IO;

namespace Evnevio.Common
{
    /// <summary>
    /// Provides the opportunity to implement file persistance.
    /// </summary>
    internal partial class FilePersistance<T1, T2, T3, T4> : IMessagePersistable<T1, T2, T3, T4>
    {
        #region Private members
        private System.Version _fileVersion;
        private string _fileName = string.Empty;
        #endregion
        #region Constructors/destructors

        public FilePersistance()
        {
        }

        ~FilePersistance()
        {
        }

        #endregion /* constructors/destructors */
        #region Methods

        /// <summary>
        /// Provides the opportunity to load the buffer from a file.
        /// </summary>
        public void Load(string fileName)
        {
            // File.Exists also returns false for null, empty or inaccessible paths, so each of
            // these raises the exception.
            if (!File.Exists(fileName))
            {
                throw new Exception("File don't exist.");
            }
        }

        /// <summary>
        /// Provides the opportunity to save the buffer to a file.
        /// </summary>
        public void Save(string fileName)
        {
            // Only the exact empty string is rejected; a null or whitespace name such as " "
            // passes through to the field.
            if (fileName == string.Empty)
                throw new Exception("No filename.");
            _fileName = fileName;
            Save();
        }

        #endregion /* public methods */
        #region Interface IPersistance members

        /// <summary>
        /// As explicit implementations, these members can be reached only through an
        /// IMessagePersistable reference, not through a FilePersistance variable.
        /// </summary>
        Version IMessagePersistable<T1, T2, T3, T4>.Version
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        T2 IMessagePersistable<T1, T2, T3, T4>.Write(T1 message)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        T4 IMessagePersistable<T1, T2, T3, T4>.Read(ref T3 readMessage)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
