using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace InstructorApplication.Tests
{
    /// <summary>
    /// LayoutManager's file naming: user layouts are saved as "name.categories.userlayout.xml" in
    /// the user's window-layouts folder (under a temporary data root here) and listed by name for
    /// the current categories. Saving and loading themselves go through the DockingManager, a WPF
    /// control Mono cannot load.
    /// </summary>
    public class LayoutTests
    {
        class Parent : ILayoutManagerParent
        {
            public IEnumerable<PaneBase> Panes { get { return new PaneBase[0]; } }

            public void UpdateUserLayouts()
            {
            }

            public string[] GetLayoutCategories()
            {
                return new[] { "scenario", "SimulatorAdult" };
            }
        }

        [Fact]
        public void UserLayoutsOfTheCurrentCategoriesAreListedByName()
        {
            Environment.SetEnvironmentVariable("SIMSW_DATA_ROOT", Path.Combine(Path.GetTempPath(), "ia-layouts-" + Guid.NewGuid().ToString("N")));
            string folder = LayoutManager.GetPath(false);
            File.WriteAllText(Path.Combine(folder, "Mine.scenario.SimulatorAdult.userlayout.xml"), "<LayoutRoot />");
            File.WriteAllText(Path.Combine(folder, "Theirs.manual.SimulatorAdult.userlayout.xml"), "<LayoutRoot />");
            File.WriteAllText(Path.Combine(folder, "scenario.SimulatorAdult.lastlayout.xml"), "<LayoutRoot />");

            var names = new LayoutManager(new Parent()).ListUserLayouts().Select(l => l.Name).ToArray();

            Assert.Equal(new[] { "Mine" }, names);
            Assert.False(LayoutManager.IsValidFileName("a/b"));
        }
    }
}
