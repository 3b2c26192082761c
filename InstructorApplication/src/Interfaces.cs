/*
 * Declares contracts for layouts, plugins, panes, dialogs, parameter containers and drug state.
 * The interfaces carry no default behavior, so implementers supply all logic.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using NetClientLib;

namespace InstructorApplication
{
    internal interface ILayoutManagerParent
    {
        IEnumerable<PaneBase> Panes { get; }

        void UpdateUserLayouts();

        string[] GetLayoutCategories();
    }

    internal interface IPlugin
    {
        string DisplayName { get; }

        void Create();

        void SetupParameters();

        void PrepareToClose();

        object Content { get; }
    }

    /// <summary>
    /// Exposes a Windows Forms Control, unlike IPaneContent, whose content is typed only as object.
    /// </summary>
    internal interface IWinFormsPane
    {
        Control Control { get; }
    }

    internal interface IPaneContent
    {
        object Content { get; }
    }

    public interface ITextInputDialog
    {
        string Title { get; set; }

        string Question { get; set; }

        string Ok { get; set; }

        string Cancel { get; set; }

        string Input { get; set; }

        Icon Icon { get; set; }

        /// <summary>
        /// Returns bool?, the same type as WPF's Window.ShowDialog, so an implementer can hand that
        /// result straight through.
        /// </summary>
        bool? ShowDialog();
    }

    /// <summary>
    /// SetupParameters and PrepareToClose have the same signatures as in IPlugin, so one class
    /// implementing both interfaces satisfies each with a single method.
    /// </summary>
    internal interface IParameterContainer
    {
        void ConnectionObtained(INetClient con);

        void SetupParameters();

        void SetPaused(bool paused);

        void PrepareToClose();

        void UpdateGUIFromCapabilities();
    }

    public interface IStateEventParent
    {
        double ItemWidth { get; }

        double ItemHeight { get; }

        bool IsIconic { get; }

        void Update(bool attention);
    }

    internal interface IDrugChanged
    {
        string DrugId { get; }

        string RouteId { get; }

        string DoseAndUnitSoFar { get; }

        int SecondsRemaining { get; }
    }
}
