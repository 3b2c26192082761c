using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ObsaVex.Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// The action editor is looked for beside the program's folder, as an installation lays it
        /// out (FolderManager's search); a copy of this test program stands in for it and writes
        /// down the arguments it got. The folder is removed afterwards.
        /// </summary>
        [Fact]
        public void ActionEditorStartsOnTheUserActionFile()
        {
            string actions = Path.Combine(TestFolders.NewFolder("actions"), "my actions.xml");
            string editorFolder = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "CommonActionEditor");
            Assert.False(ApplicationExecuter.get().startActionEditor(actions));
            Directory.CreateDirectory(editorFolder);
            try
            {
                File.Copy(typeof(LauncherTests).Assembly.Location, Path.Combine(editorFolder, "CommonActionEditor.exe"));

                Assert.True(ApplicationExecuter.get().startActionEditor(actions));

                string written = Path.Combine(editorFolder, "args.txt");
                for (int i = 0; i < 200 && !File.Exists(written); i++)
                    Thread.Sleep(100);
                Thread.Sleep(200);
                Assert.Equal(new[] { actions }, File.ReadAllLines(written));
            }
            finally
            {
                Directory.Delete(editorFolder, true);
            }
        }
    }
}
