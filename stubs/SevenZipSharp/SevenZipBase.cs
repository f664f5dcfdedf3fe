// Stand-in for SevenZip.SevenZipBase of the SevenZipSharp library (which wraps the native 7z.dll and cannot be had
// here). The stand-in works through SharpZipLib and loads no native library.
namespace SevenZip
{
    public abstract class SevenZipBase
    {
        /// <summary>Names the native 7z.dll for the original library; the stand-in loads nothing, so this does nothing.</summary>
        public static void SetLibraryPath(string libraryPath)
        {
        }
    }
}
