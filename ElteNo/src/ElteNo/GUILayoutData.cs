/*
 * Holds a saved window layout: GUILayoutData carries a string-keyed dictionary of GUISetting
 * records, the current layout mode, a screen resolution and a layout version number. Each
 * GUISetting describes one window's position, size limits, splitter geometry, aspect-ratio
 * tolerances, docking policy and visibility flags. It starts with its numeric fields at the NOTSET
 * sentinel so an unassigned value can be told apart from a real one.
 */
using System;
using System.Windows.Forms;
using ObsaVex;
using System.Drawing;


namespace ElteNo
{
    public class GUISetting
    {
        /// <summary>
        /// Sentinel for "no value". The constructor puts it in every int and Size field and in both
        /// floats, so zero stays usable as a real position or size.
        /// </summary>
        public const int NOTSET = -1;
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public Size MinimumSize;
        public Size MaximumSize;

        public int SplitterDistance;
        public int Panel1MinSize;
        public int Panel2MinSize;
        public float AspectRatioDeviationXY;
        public float AspectRatioDeviationYX;

        /// <summary>
        /// Kept as int rather than bool, which lets NOTSET mark the flag as unset. The same holds
        /// for UndockedAlwaysOnTop, ManuallyUndocked and Hidden.
        /// </summary>
        public int AllowMinimize;
        public int AllowMaximize;
        public int AllowCustomSize;

        public DockingPolicies DockingPolicy;
        public int UndockedAlwaysOnTop;

        public FormWindowState windowState;
        public int MonitorIndex;
        public int ManuallyUndocked;
        public int Hidden;

        public GUISetting()
        {
            X = NOTSET;
            Y = NOTSET;
            Width = NOTSET;
            Height = NOTSET;
            MinimumSize = new Size(NOTSET, NOTSET);
            MaximumSize = new Size(NOTSET, NOTSET);

            SplitterDistance = NOTSET;
            Panel1MinSize = NOTSET;
            Panel2MinSize = NOTSET;
            // NOTSET converts implicitly to -1.0f for the float tolerances.
            AspectRatioDeviationXY = NOTSET;
            AspectRatioDeviationYX = NOTSET;

            AllowMinimize = NOTSET;
            AllowMaximize = NOTSET;
            AllowCustomSize = NOTSET;

            // DockingPolicy and windowState have no NOTSET value. The policy starts at INVALID,
            // and the window state starts at Normal, so an unset state cannot be told apart from a
            // saved Normal one.
            DockingPolicy = DockingPolicies.INVALID;
            UndockedAlwaysOnTop = NOTSET;

            windowState = FormWindowState.Normal;
            MonitorIndex = NOTSET;
            ManuallyUndocked = NOTSET;
            Hidden = NOTSET;
        }
    }

    [Serializable]
    public class GUILayoutData
    {
        /// <summary>
        /// Per-window settings, looked up by a string key. The field has no initializer, so it
        /// stays null until the setter is called.
        /// </summary>
        private SerializableDictionary<string, GUISetting> guiSettings;
        public SerializableDictionary<string, GUISetting> GUISettings
        {
            get { return guiSettings; }
            set { guiSettings = value; }
        }

        private LayoutMode currentLayoutMode;
        public LayoutMode CurrentLayoutMode
        {
            get { return currentLayoutMode; }
            set { currentLayoutMode = value; }
        }

        private Size resolution;
        public Size Resolution
        {
            get { return resolution; }
            set { resolution = value; }
        }

        public double LayoutVersion
        {
            get { return layoutVersion; }
            set { layoutVersion = value; }
        }
        /// <summary>
        /// A layout that never sets LayoutVersion carries 1.0.
        /// </summary>
        private double layoutVersion = 1.0;
    }
}
