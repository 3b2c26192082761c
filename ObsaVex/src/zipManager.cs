/*
 * Zips a folder tree into one archive file, and reads or extracts single entries or whole
 * archives, using SharpZipLib. All callers share one instance through get(). Failing methods
 * return false or null and record a text in latestErrorMessage for getLatestErrorMessage to
 * return. Zipping walks the folder recursively through writeFolderToZipRecursiveCall and addToZip,
 * with entry names made relative to the baseFolder field. Extraction goes through
 * getFileFromZipArchive, which rejects target paths that resolve outside the target folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ObsaVex
{
    public class zipManager
    {
        /// <summary>
        /// Created on the first get() call and reused afterwards.
        /// </summary>
        private static zipManager mInstance = null;

        private zipManager() { }
        public static zipManager get()
        {
            if (mInstance == null)
            {
                mInstance = new zipManager();
            }

            return mInstance;
        }

        /// <summary>
        /// Matched against entry extensions in getScenarioOrPatientFileInfo and against name
        /// endings in isPatientFile and isScenarioFile.
        /// </summary>
        private const string patientFileExt = ".patient";
        private const string scenarioFileExt = ".scx";

        /// <summary>
        /// Holds the text of the last recorded failure; successful calls leave it unchanged, so
        /// read it right after a false or null result.
        /// </summary>
        private string latestErrorMessage = String.Empty;

        /// <summary>
        /// Set at the start of each zip run so that the recursion can strip this prefix from every
        /// folder path to form entry names.
        /// </summary>
        private string baseFolder = String.Empty;


        /// <summary>
        /// Zip a folder, including its subfolders
        /// </summary>
        public bool zipFolder(string _folderToZip, string _targetFileName)
        {
            // Returns false with a message when the source folder is missing or when any step of
            // writing the archive throws.
            DirectoryInfo folderToZip = new DirectoryInfo(_folderToZip);

            if (!folderToZip.Exists)
            {
                latestErrorMessage = "Zip folder failed: Source folder doesn't exists";
                return false;
            }
            try
            {
                this.writeFolderToZip(folderToZip, _targetFileName);
            }
            catch (Exception ex)
            {
                latestErrorMessage = "Zip folder failed: " + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works in two passes: it first streams through the archive to collect every entry name,
        /// then extracts each one by name, which reopens the archive once per entry. An existing
        /// target file is overwritten.
        /// </summary>
        public bool unZipFile(string _sourceFileName, string _targetFolderPath)
        {
            FileInfo zipFile = new FileInfo(_sourceFileName);
            if (!zipFile.Exists)
            {
                latestErrorMessage = "Unzip file failed: Source file doesn't exists";
                return false;
            }

            Encoding enc = Encoding.Unicode;
            ZipInputStream stream = new ZipInputStream(File.OpenRead(_sourceFileName));
            ZipEntry entryInZip;
            List<String> entryNames = new List<string>();
            try
            {
                // GetNextEntry returns null after the last entry, which ends the listing.
                while ((entryInZip = stream.GetNextEntry()) != null)
                {
                    entryNames.Add(entryInZip.Name);
                }
                stream.Close();
            }
            catch (Exception)
            {
                return false;
            }

            try
            {
                // fetch files
                foreach (String name in entryNames)
                {
                    // Entry names can include subfolders; getFileFromZipArchive creates them under
                    // the target folder.
                    this.getFileFromZipArchive(_sourceFileName, name, _targetFolderPath);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns the named entry's bytes decoded as little-endian UTF-16, with CRLF turned into
        /// LF. Returns null when the archive is missing, the entry is absent or reading throws. The
        /// match is an exact, case-sensitive comparison against the full entry name.
        /// </summary>
        public string readEntryFromArchive(string _zipArchive, string fileToLookFor)
        {
            if (!File.Exists(_zipArchive))
            {
                latestErrorMessage = "Get Entry from zip archive error. Zip archive doesn't exists";
                return null;
            }

            StringBuilder resultStr = new StringBuilder();
            String buffStr = "";

            Encoding enc = Encoding.Unicode;
            ZipInputStream stream = new ZipInputStream(File.OpenRead(_zipArchive));
            ZipEntry entryInZip;
            int intRead;
            int startSpot = 0;
            int maxSize = 2048;
            int buffSize = maxSize;
            byte[] bytes = new byte[maxSize];
            try
            {
                while ((entryInZip = stream.GetNextEntry()) != null)
                {
                    if (entryInZip.Name.Equals(fileToLookFor))
                    {
                        // intRead counts the bytes now in the buffer: any carried byte plus the
                        // newly read ones. The loop ends when Read returns 0, because intRead then
                        // equals startSpot.
                        while ((intRead = (stream.Read(bytes, startSpot, buffSize) + startSpot)) > startSpot)
                        {
                            // An odd count means the last byte is half of a 2-byte code unit. It
                            // is held back in bytes[0], and the next read starts at offset 1 with
                            // room for 2047 bytes. Example: a read of 2047 decodes 2046 bytes and
                            // carries 1; if the next read returns 1001, intRead is 1002 and all of
                            // it is decoded.
                            if (intRead % 2 == 1)
                            {
                                buffStr = enc.GetString(bytes, 0, intRead - 1);
                                startSpot = 1;
                                buffSize = maxSize - 1;
                                bytes[0] = bytes[intRead - 1];
                            }
                            else
                            {
                                buffStr = enc.GetString(bytes, 0, intRead);
                                startSpot = 0;
                                buffSize = maxSize;
                            }

                            resultStr.Append(buffStr);
                        }
                        // Decodes a byte still held back when the data ends; when startSpot is 0
                        // this appends nothing.
                        resultStr.Append(enc.GetString(bytes, 0, startSpot));

                        return resultStr.ToString().Replace("\r\n", "\n");
                    }
                }
            }
            catch (Exception ex)
            {
                latestErrorMessage = "Error: " + ex.Message;
                return null;
            }
            finally
            {
                // Runs on every path, including the early return from inside the loop.
                stream.Close();
            }
            return null;
        }

        /// <summary>
        /// Plain suffix test on the given name; the case must match.
        /// </summary>
        public bool isScenarioFile(String file)
        {
            return file.EndsWith(scenarioFileExt);
        }

        public bool isPatientFile(String file)
        {
            return file.EndsWith(patientFileExt);
        }

        /// <summary>
        /// Returns a FileInfo for the first entry in archive order whose extension is .patient or
        /// .scx, matched case-sensitively. The FileInfo is built from the entry name alone, so only
        /// its name parts describe the entry. Any exception is swallowed and reported as "No file
        /// found." with null.
        /// </summary>
        public FileInfo getScenarioOrPatientFileInfo(string _zipArchive)
        {
            if (!File.Exists(_zipArchive))
            {
                latestErrorMessage = "Zip archive doesn't exists";
                return null;
            }
            ZipFile zf = null;
            try
            {
                zf = new ZipFile(_zipArchive);
                for (int i = 0; i < zf.Count; i++)
                {
                    FileInfo entry = new FileInfo(zf[i].Name);
                    if (entry.Extension == patientFileExt || entry.Extension == scenarioFileExt)
                    {
                        zf.Close();
                        return entry;
                    }
                }
            }
            catch
            { }
            if (zf != null)
                zf.Close();
            latestErrorMessage = "No file found.";
            return null;
        }

        /// <summary>
        /// Returns only the file name part, dropping any folder path the entry has inside the
        /// archive.
        /// </summary>
        public string getScenarioOrPatientFile(string _zipArchive)
        {
            FileInfo result = this.getScenarioOrPatientFileInfo(_zipArchive);
            if (result == null)
            {
                return null;
            }
            return result.Name;
        }

        /// <summary>
        /// zipPath, when not empty, names a folder inside the archive that is joined with '/'. The
        /// file is written under targetFolder using fileToLookFor alone. Example: zipPath "a" and
        /// fileToLookFor "b/c.txt" read entry "a/b/c.txt" and write targetFolder/b/c.txt.
        /// </summary>
        public bool getFileFromZipArchive(string _zipArchive, string fileToLookFor, string targetFolder, string zipPath = "")
        {
            if (!File.Exists(_zipArchive))
            {
                latestErrorMessage = "Get file from zip archive error. Zip archive doesn't exists";
                return false;
            }

            ZipFile zipFile = null;
            ZipEntry fileZipEntry = null;
            FileStream streamWriter = null;
            Stream inputStream = null;

            try
            {
                zipFile = new ZipFile(_zipArchive);
                string fileToExtract = fileToLookFor;
                if (zipPath.Length > 0)
                {
                    fileToExtract = zipPath + "/" + fileToLookFor;
                }
                fileZipEntry = zipFile.GetEntry(fileToExtract);
                if (fileZipEntry == null)
                {
                    zipFile.Close();
                    latestErrorMessage = "The file " + fileToLookFor + " wasn't found in archive";
                    return false;
                }
                string targetFile = targetFolder + Path.DirectorySeparatorChar + fileToLookFor;
                // Refuses names such as "../x" whose full path would land outside targetFolder,
                // before any folder or file is created.
                if (!isInsideFolder(targetFolder, targetFile))
                {
                    latestErrorMessage = "The file " + fileToLookFor + " would be written outside the target folder";
                    return false;
                }
                if (!Directory.Exists(targetFolder))
                {
                    Directory.CreateDirectory(targetFolder);
                }
                // For a bare name, GetDirectoryName gives an empty string, and Combine returns
                // targetFolder itself.
                string targetPath = System.IO.Path.Combine(targetFolder, System.IO.Path.GetDirectoryName(fileToLookFor));
                if (!Directory.Exists(targetPath))
                {
                    Directory.CreateDirectory(targetPath);
                }

                streamWriter = new FileStream(targetFile, FileMode.Create, FileAccess.Write);

                inputStream = zipFile.GetInputStream(fileZipEntry);
                // The whole entry is held in memory at its declared uncompressed size.
                int size = (int)fileZipEntry.Size;
                int offSet = 0;
                byte[] buffstr = new byte[size];
                // Read may return fewer bytes than asked, so the loop keeps filling until the
                // buffer is full.
                while (offSet < size)
                {
                    offSet += inputStream.Read(buffstr, offSet, size - offSet);
                }
                streamWriter.Write(buffstr, 0, size);
            }
            catch (Exception ex)
            {
                latestErrorMessage = "Error when reading file from archive: " + ex.Message;
                return false;
            }
            finally
            {
                // Closes the writer, the entry stream and the archive on success and failure
                // alike.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
                if (inputStream != null)
                {
                    inputStream.Close();
                }
                if (zipFile != null)
                {
                    zipFile.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the file at the archive root under its bare file name, whatever folder it came
        /// from. BeginUpdate and CommitUpdate wrap the change, and the archive is rewritten on
        /// commit.
        /// </summary>
        public bool replaceFileInZip(string _zipArchive, string fileToPutIn)
        {
            if (!File.Exists(_zipArchive))
            {
                latestErrorMessage = "Replace file in zip archive error. Zip archive doesn't exist. " + _zipArchive;
                return false;
            }

            ZipFile zipFile = null;
            try
            {
                zipFile = new ZipFile(_zipArchive);
                zipFile.BeginUpdate();

                zipFile.Add(fileToPutIn, System.IO.Path.GetFileName(fileToPutIn));

                zipFile.CommitUpdate();
            }
            catch (Exception ex)
            {
                latestErrorMessage = "Error when adding file to archive: " + ex.Message;
                return false;
            }
            finally
            {
                if (zipFile != null) zipFile.Close();
            }
            return true;
        }

        /// <summary>
        /// Returns the text recorded by the most recent failing call.
        /// </summary>
        public string getLatestErrorMessage()
        {
            return latestErrorMessage;
        }





        #region private
        /// <summary>
        /// Write a folder to Zip stream
        /// </summary>
        private void writeFolderToZip(DirectoryInfo _folder, string _targetFileName)
        {
            // Must be set before the recursion starts, because every entry name is computed
            // relative to it.
            baseFolder = _folder.FullName;
            // File.Create overwrites any existing file at the target path.
            FileStream outputStreamFile = File.Create(_targetFileName);
            ZipOutputStream outputStream = new ZipOutputStream(outputStreamFile);
            
            writeFolderToZipRecursiveCall(_folder, outputStream);
            
            // Finish writes the archive's central directory, without which the zip cannot be read;
            // Close then releases the output file.
            outputStream.Finish();
            outputStream.Close();

        }

        /// <summary>
        /// Write a folder to Zip stream, recursive call
        /// </summary>
        private void writeFolderToZipRecursiveCall(DirectoryInfo _folder, ZipOutputStream _zipStream)
        {
            // Strips the base path and any leading separators. Example: base C:\data and folder
            // C:\data\sub\x give "sub\x"; the base folder itself gives "", so its files sit at the
            // archive root.
            string entryName = _folder.FullName.Substring(baseFolder.Length);
            while (entryName.StartsWith(Path.DirectorySeparatorChar.ToString()))
            {
                entryName = entryName.Substring(1);
            }
            // Write all files to the zip stream
            FileInfo[] files = _folder.GetFiles();
            foreach (FileInfo f in files)
            {
                if (entryName.Length > 0)
                {
                    // Entry names are joined with the platform separator, which is a backslash on
                    // Windows.
                    addToZip(f.FullName, entryName + Path.DirectorySeparatorChar + f.Name, _zipStream);
                }
                else
                {
                    addToZip(f.FullName, f.Name, _zipStream);
                }
            }
            // write all subfolders
            DirectoryInfo[] dirs = _folder.GetDirectories();
            // Files go in before subfolders; an empty folder adds no entry, because only files are
            // written.
            foreach (DirectoryInfo d in dirs)
            {
                writeFolderToZipRecursiveCall(d, _zipStream);

            }
        }

        /// <summary>
        /// Add file to zip-stream
        /// </summary>
        private void addToZip(string fileFrom, string entryName, ZipOutputStream _zipStream)
        {
            // Reads the whole file into memory, then writes it as one entry that carries the
            // file's last write time and length.
            FileInfo fileInfo = new FileInfo(fileFrom);

            FileStream fs = new FileStream(fileFrom, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[fs.Length];
            int offSet = 0;
            while (offSet < fs.Length)
            {
                offSet += fs.Read(buffer, offSet, buffer.Length - offSet);
            }
            fs.Close();

            // zipEntry
            ZipEntry fileEntry = new ZipEntry(entryName);
            fileEntry.DateTime = fileInfo.LastWriteTime;
            fileEntry.Size = fileInfo.Length;

            _zipStream.PutNextEntry(fileEntry);
            _zipStream.Write(buffer, 0, buffer.Length);
            _zipStream.CloseEntry();
        }

        private string readEntry(string _zipFileName, string _entryName)
        {
            return String.Empty;
        }

        /// <summary>
        /// Appending a trailing separator keeps a sibling such as C:\outside\x from matching the
        /// folder C:\out. Both paths are expanded first, so "..\" segments are resolved before the
        /// case-insensitive prefix test.
        /// </summary>
        private static bool isInsideFolder(string folder, string path)
        {
            string fullFolder = Path.GetFullPath(folder);
            if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullFolder += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }
        #endregion private


    }
}
