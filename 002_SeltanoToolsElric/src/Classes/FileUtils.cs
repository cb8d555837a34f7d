/*
 * Finds the deepest existing folder of a backslash-separated path: the path itself if it exists,
 * else null when even its first segment is missing.
 */
using System;
using System.IO;

namespace Seltano.Tools.Elric.Classes
{
    class FileUtils
    {
        /// <summary>
        /// Given a direcory, search for the most recent subdirectory that exists
        /// </summary>
        /// <param name="asDir">Directory to scan</param>
        /// <returns>The last sub-directory that exists in the directory tree</returns>
        public static string FindClosestDirectory(string asDir)
        {
            string lpcCurDir = asDir;
            if (Directory.Exists(asDir) == false)
            {
                // need to find a partial path/catelog path
                string[] lpsTokens = asDir.Split('\\');
                // Grows the prefix a segment at a time, stopping at the first missing one; the
                // final segment is never tested. With only C:\A present, C:\A\B gives C:\A\ with a
                // trailing backslash.
                lpcCurDir = null;
                string lpcPath = lpsTokens[0] + "\\";
                for (int lpuTokenIndex = 1; (Directory.Exists(lpcPath) == true) && (lpuTokenIndex < lpsTokens.Length); lpcPath += lpsTokens[lpuTokenIndex] + "\\", lpuTokenIndex++)
                {
                    lpcCurDir = lpcPath;
                }
            }
            return lpcCurDir;
        }
    }
}
