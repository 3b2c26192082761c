/*
 * Builds small zip archives of stored entries on disk and checks what the archive helpers read
 * from them: which entry is the scenario file, the text of a named entry, and the scenario comment
 * with its tabs turned into line breaks. MakeArchive writes each entry with its size and CRC
 * worked out beforehand, optionally giving every local header one extra field, and Entry turns a
 * name and text into the pair it takes. The last two tests check the recursive folder copy, with
 * and without its stop list and extension filter.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ObsaVex.Tests
{
    public class ArchiveTests
    {
        /// <summary>An archive of stored (uncompressed) entries, as scenario files are written.</summary>
        private static string MakeArchive(string path, params KeyValuePair<string, byte[]>[] entries)
        {
            return MakeArchive(path, null, entries);
        }

        /// <summary>The same, each entry's local header carrying the extra field given (none when null).</summary>
        private static string MakeArchive(string path, byte[] extraField, params KeyValuePair<string, byte[]>[] entries)
        {
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                // Zip64 is turned off so that the headers keep the plain 32-bit size fields.
                zip.UseZip64 = UseZip64.Off;
                foreach (var entry in entries)
                {
                    // Stored entries keep their bytes as they are, so both sizes equal the data
                    // length; the CRC-32 is filled in before PutNextEntry writes the local header,
                    // and a null extraField leaves that header without extra data.
                    ZipEntry zipEntry = new ZipEntry(entry.Key) { CompressionMethod = CompressionMethod.Stored, Size = entry.Value.Length, CompressedSize = entry.Value.Length, ExtraData = extraField };
                    var crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
                    crc.Update(entry.Value);
                    zipEntry.Crc = crc.Value;
                    zip.PutNextEntry(zipEntry);
                    zip.Write(entry.Value, 0, entry.Value.Length);
                }
            }
            return path;
        }

        private static KeyValuePair<string, byte[]> Entry(string name, string text, Encoding encoding)
        {
            return new KeyValuePair<string, byte[]>(name, encoding.GetBytes(text));
        }

        [Fact]
        public void ScenarioInfoAndCommentAreReadFromScenarioArchives()
        {
            string folder = TestFolders.NewFolder("archives");
            string scx = MakeArchive(Path.Combine(folder, "Case.sce"),
                Entry("Media/readme.txt", "media", Encoding.UTF8),
                Entry("Chest pain.scx", "<Scenario/>", Encoding.UTF8),
                Entry("ScenarioInfo.txt", "Name: Chest pain\r\nLevel: 2", Encoding.Unicode),
                Entry("Comment.txt", "First line\tSecond line\r\n", Encoding.UTF8));

            // The scenario file is picked out by its .scx entry, although a Media/readme.txt entry
            // is written before it.
            Assert.Equal("Chest pain.scx", zipManager.get().getScenarioOrPatientFile(scx));
            // ScenarioInfo.txt is written in UTF-16 with CRLF line ends and is expected back as
            // text with LF only.
            Assert.Equal("Name: Chest pain\nLevel: 2", zipManager.get().readEntryFromArchive(scx, "ScenarioInfo.txt"));
            // The comment's tab becomes a CRLF line break and its trailing CRLF is trimmed.
            Assert.Equal("First line\r\nSecond line", ScenarioExtractor.getComment(scx));
        }

        [Fact]
        public void CommentIsReadFromAnEntryWithAnExtraField()
        {
            string folder = TestFolders.NewFolder("archives");
            // An extended timestamp field (id 0x5455, 5 bytes: flags and modification time), as zip tools write.
            byte[] timestamp = { 0x55, 0x54, 0x05, 0x00, 0x01, 0x00, 0x00, 0x00, 0x60 };
            // Every local header carries the nine extra bytes, and the comment must still come out
            // the same as from an archive without them.
            string sce = MakeArchive(Path.Combine(folder, "Stamped.sce"), timestamp,
                Entry("Comment.txt", "First line\tSecond line\r\n", Encoding.UTF8));

            Assert.Equal("First line\r\nSecond line", ScenarioExtractor.getComment(sce));
        }

        [Fact]
        public void ArchiveWithoutScenarioOrCommentGivesNoInfoAndAnEmptyComment()
        {
            string folder = TestFolders.NewFolder("archives");
            string sce = MakeArchive(Path.Combine(folder, "Empty.sce"), Entry("notes.txt", "x", Encoding.UTF8));

            // With no .scx entry and no ScenarioInfo.txt both lookups give null, while a missing
            // Comment.txt gives an empty string rather than null.
            Assert.Null(zipManager.get().getScenarioOrPatientFile(sce));
            Assert.Null(zipManager.get().readEntryFromArchive(sce, "ScenarioInfo.txt"));
            Assert.Equal("", ScenarioExtractor.getComment(sce));
        }

        [Fact]
        public void EncryptedScenarioCommentNeedsTheLicenceKey()
        {
            string folder = TestFolders.NewFolder("archives");
            // The archive is written in plain like the others; only its .esce name sets it apart,
            // yet IsEncrypted says yes and the comment comes back empty.
            string esce = MakeArchive(Path.Combine(folder, "Locked.esce"), Entry("Comment.txt", "secret", Encoding.UTF8));

            Assert.True(LicenseManager.IsEncrypted(esce));
            Assert.Equal("", ScenarioExtractor.getComment(esce));
        }

        [Fact]
        public void DirectoryTreeIsCopiedWithItsFiles()
        {
            string source = TestFolders.NewFolder("tree");
            Directory.CreateDirectory(Path.Combine(source, "a", "b"));
            File.WriteAllText(Path.Combine(source, "top.xml"), "1");
            File.WriteAllText(Path.Combine(source, "a", "mid.txt"), "2");
            File.WriteAllText(Path.Combine(source, "a", "b", "deep.xml"), "3");
            string target = TestFolders.NewFolder("copy");

            DirectoryCopy.CopyFolders(source, target);

            Assert.Equal("1", File.ReadAllText(Path.Combine(target, "top.xml")));
            Assert.Equal("2", File.ReadAllText(Path.Combine(target, "a", "mid.txt")));
            Assert.Equal("3", File.ReadAllText(Path.Combine(target, "a", "b", "deep.xml")));
        }

        [Fact]
        public void CopyStopsAtListedFoldersAndFiltersByExtension()
        {
            string source = TestFolders.NewFolder("tree");
            Directory.CreateDirectory(Path.Combine(source, "a", "b"));
            File.WriteAllText(Path.Combine(source, "top.XML"), "1");
            File.WriteAllText(Path.Combine(source, "top.txt"), "1");
            File.WriteAllText(Path.Combine(source, "a", "mid.xml"), "2");
            File.WriteAllText(Path.Combine(source, "a", "b", "deep.xml"), "3");
            string target = TestFolders.NewFolder("copy");

            // Folder a is on the stop list and the filter is .xml with the last argument true:
            // top.XML is copied despite its upper-case extension, top.txt is not, and a's own file
            // is copied but nothing below a, not even folder b.
            DirectoryCopy.CopyFolders(source, target, new List<string> { Path.Combine(source, "a") }, ".xml", true);

            Assert.True(File.Exists(Path.Combine(target, "top.XML")));
            Assert.False(File.Exists(Path.Combine(target, "top.txt")));
            Assert.True(File.Exists(Path.Combine(target, "a", "mid.xml")));
            Assert.False(Directory.Exists(Path.Combine(target, "a", "b")));
        }
    }
}
