/*
 * Maps URIs to two forms: GetContentUri points relative and non-file absolute URIs at the ms-appx
 * package scheme, and GetNativeFilePath yields a path string that keeps file-scheme and
 * drive-letter paths and prefixes other paths with "./".
 */
using System;
namespace System
{
    public static class UriExtensions
    {
        private static string FILE_SCHEME = "file";
        private static string FILE_CONSTANT = "file:";

        public static Uri GetContentUri(this Uri u)
        {
            if (u == null)
            {
                return null;
            }

            // The test is on the original text and is case-sensitive, so "FILE:" does not match
            // and falls through to the branches below.
            if (u.OriginalString.StartsWith(FILE_CONSTANT))
            {
                return u;
            }

            if (u.IsAbsoluteUri)
            {
                return new Uri("ms-appx://" + u.LocalPath);
            }

            return new Uri("ms-appx:///" + u.OriginalString);
        }

        public static string GetNativeFilePath(this Uri fileUri)
        {
            string filePath = fileUri.IsAbsoluteUri ? fileUri.AbsolutePath : fileUri.OriginalString;

            if (fileUri.IsAbsoluteUri && fileUri.Scheme == FILE_SCHEME)
            {
                return fileUri.OriginalString;
            }

            //X: type path with drive letter
            if (filePath.Length > 2 && filePath[1] == ':' && Char.IsLetter(filePath[0]))
            {
                return filePath; //keep path as it is
            }

            // Example: "/img/a.png" becomes "./img/a.png", and "img/a.png" also becomes
            // "./img/a.png".
            if (filePath.StartsWith("/"))
            {
                filePath = "." + filePath;
            }
            else if (!filePath.StartsWith("./"))
            {
                filePath = "./" + filePath;
            }

            return filePath;
        }
    }
}
