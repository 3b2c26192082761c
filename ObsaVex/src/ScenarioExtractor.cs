/*
 * Pulls the comment text out of a scenario file, either through the SimStore API or by scanning
 * the file's ZIP entries for "Comment.txt", and turns tab-separated lines into CRLF line breaks.
 */
using System;
using System.Text;
using System.IO;
using NetDataLib;
using CryptoAdapterNS;
using Simbox.Client;

namespace ObsaVex
{
    public class ScenarioExtractor
    {
		public static string getComment(string scenarioFilePath)
		{
			if (SimboxManager.IsSimStoreScenario(scenarioFilePath))
			{
				string comment;
				Result commentRet = SimboxManager.LoadCommentDirect(scenarioFilePath, out comment);
				if (commentRet == Result.OK)
				{
					return convertComment(comment);
				}
				else
				{
					ClientWarningManager.get().reportTrace(String.Format("Could not extract comment from SimStore file '{0}'", scenarioFilePath));
					return null;
				}
			}
			else
			{
				return convertComment(extractFileAsString(scenarioFilePath, "Comment.txt", UTF8Encoding.UTF8));
			}
		}

		/// <summary>
		/// Drops CR and LF and turns each tab into CRLF. Example: "a\tb\r\n" becomes "a\r\nb".
		/// </summary>
		private static string convertComment(string comment)
		{
			StringBuilder s = new StringBuilder();
			for (int i = 0; i < comment.Length; i++)
			{
				if (comment[i] != '\r' && comment[i] != '\n')
					if (comment[i] == '\t')
						s.Append("\r\n");
					else
						s.Append(comment[i]);
			}
			return s.ToString();
		}

		private static string extractFileAsString(string zipArchive, string fileToExtract)
		{
			return extractFileAsString(zipArchive, fileToExtract, UTF7Encoding.UTF7);
		}

		private static string extractFileAsString(string zipArchive, string fileToExtract, Encoding encoding)
		{
			// Throws for other extensions; this comparison is exact, so ".SCE" is rejected, while
			// the ".esce" test below lowercases first.
			if (Path.GetExtension(zipArchive).CompareTo(".sce") != 0 &&
				Path.GetExtension(zipArchive).CompareTo(".scb") != 0 &&
				Path.GetExtension(zipArchive).CompareTo(".esce") != 0)
				throw new Exception("Can only handle scenario files");

			//get stream
			FileStream fs;
			BinaryReader reader;
			try
			{
				if (Path.GetExtension(zipArchive).ToLower() != ".esce")
				{
					fs = File.OpenRead(zipArchive);
					reader = new BinaryReader(fs);
				}
				else
				{
					// Encrypted scenarios are decrypted into memory, so there is no file stream to
					// close.
					CryptoAdapter decryptor = new CryptoAdapter();
					fs = null;
					reader = new BinaryReader(decryptor.decryptScenarioToMemoryStream(zipArchive));
				}
			}
			catch (Exception e)
			{
				ClientWarningManager.get().reportException(e);
				return "";
			}

			//process stream
			int fileNameSizeSought = fileToExtract.Length;
			while (reader.PeekChar() != -1)
			{
				// Walks ZIP local file headers: the 18 bytes up to and including the CRC are
				// skipped, then the compressed size, uncompressed size, name length and
				// extra-field length are read.
				reader.BaseStream.Position += 18;
				int fileSize = reader.ReadInt32();
				int origFileSize = reader.ReadInt32();
				short fileNameSize = reader.ReadInt16();
				short extraFieldLength = reader.ReadInt16();
				// Only names of the sought length are decoded; for "Comment.txt" that is 11 bytes.
				// Other entries are skipped by name, extra field and compressed size.
				if (fileNameSize == fileNameSizeSought)
				{
					if (UTF7Encoding.UTF7.GetString(reader.ReadBytes(fileNameSize)).Equals(fileToExtract))
					{
						// Skips the extra field by extraFieldLength; this works only for stored
						// (uncompressed) entries.
						reader.BaseStream.Position += extraFieldLength;
						string contents = encoding.GetString(reader.ReadBytes(origFileSize));
						reader.Close();
                        if (fs != null)
				        {
					        fs.Close();
				        }
						return contents;
					}
					else
					{
						reader.BaseStream.Position += (extraFieldLength + fileSize);
					}
				}
				else
				{
					reader.BaseStream.Position += (fileNameSize + extraFieldLength + fileSize);
				}
			}

			reader.Close();
			if (fs != null)
			{
				fs.Close();
			}
			// An empty string also means the entry was not found.
			return "";
		}
    }
}
