/*
 * Recursively copies a directory tree, optionally copying only files with one extension, and skips
 * files that already exist at the destination. CopyFolders copies the current folder's files
 * through CopyFiles, then creates each subfolder under the destination and recurses into it. A
 * path listed in stopRecurseInto still has its own files copied, but its subfolders are not
 * visited. With copyFiles false, only the empty folder structure is recreated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NetDataLib;

 
namespace ObsaVex
{
    internal class DirectoryCopy
    {
        public static void CopyFolders(string source, string destination)
        {
            CopyFolders(source, destination, null, null, true);
        }

        public static void CopyFolders(string source, string destination, List<string> stopRecurseInto)
        {
            CopyFolders(source, destination, stopRecurseInto, null, true);
        }

        public static void CopyFolders(string source, string destination, List<string> stopRecurseInto, string ext, bool copyFiles)
        {
            ClientWarningManager.get().reportTrace("DirectoryCopy.CopyFolders(): Copying " + source + " to " + destination);
            DirectoryInfo dir = new DirectoryInfo(source);
            if (copyFiles)
            {
                CopyFiles(source, destination, ext);
            }
            // The list is searched for the exact source string, so an entry stops recursion only
            // if it matches the path as built here, which is subdir.FullName for every level below
            // the first.
            if (stopRecurseInto != null && stopRecurseInto.Contains(source)) return;
            foreach (DirectoryInfo subdir in dir.GetDirectories())
            {
                string destFolder = Path.Combine(destination, subdir.Name);
                // Each subfolder is created before recursing because CopyFiles writes into
                // destination without creating it; the top-level destination is not created here.
                Directory.CreateDirectory(destFolder);
                CopyFolders(subdir.FullName, destFolder, stopRecurseInto, ext, copyFiles);
            }
        }

        public static void CopyFiles(string source, string destination)
        {
            CopyFiles(source, destination, null);
        }

        public static void CopyFiles(string source, string destination, string ext)
        {
            DirectoryInfo dir = new DirectoryInfo(source);
            foreach (FileInfo subFile in dir.GetFiles())
            {                
                if(ext != null)
                {
                    // FileInfo.Extension includes the leading dot, so ext must include it too,
                    // e.g. ".txt"; ToUpper on both sides makes the match ignore case.
                    if (subFile.Extension.ToUpper() != ext.ToUpper()) continue;
                }
                string src = subFile.FullName;
                string dest = Path.Combine(destination, subFile.Name);
                // A file already present at the destination is left as it is rather than
                // overwritten.
                if (!File.Exists(dest))
                {
                    File.Copy(src, dest);
                }
            }
        }
    }
}
