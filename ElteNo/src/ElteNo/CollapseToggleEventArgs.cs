/*
 * Carries the new collapsed state and the panel that was active when a collapse toggle is raised;
 * both are fixed at construction and exposed read-only.
 */
using System;

namespace ElteNo
{

    public class CollapseToggleEventArgs : EventArgs
    {
        private bool collapsed;
        private PanelSelection activePanel;

        public CollapseToggleEventArgs(bool collapsed, PanelSelection activePanel)
        {
            this.collapsed = collapsed;
            this.activePanel = activePanel;
        }

        public bool Collapsed
        {
            get
            {
                return collapsed;
            }
        }

        public PanelSelection ActivePanel
        {
            get
            {
                return activePanel;
            }
        }

    }

}
