/*
 * Adapts an IPlugin to a pane, taking the title and content from the plugin and the content id
 * from the constructor. The plugin is created lazily on the first SetupParameters and then set up
 * on every call. Closing is forwarded to the plugin, and the other hooks do nothing.
 */
using NetClientLib;
using System.Windows.Controls;

namespace InstructorApplication
{
    class PluginPane : PaneBase, IParameterContainer, IPaneContent
    {
        private bool created;
        private IPlugin plugin;
        private string contentId;

        public string Title { get { return plugin.DisplayName; } }
        /// <summary>
        /// Returns the name given to the constructor; anything assigned through the setter is
        /// discarded.
        /// </summary>
        public string ContentId { get { return contentId; } set { } }
        public PluginPane(IPlugin plugin, string name)
        {
            this.plugin = plugin;
            this.contentId = name;
            this.created = false;
        }

        public object Content
        {
            get
            {
                return plugin.Content;
            }
        }

        #region IParameterContainer
        public void LanguageUpdated()
        {

        }

        public void ConnectionObtained(INetClient con)
        {
          
        }

        public void SetupParameters()
        {
            // The flag makes Create run only once: the first call creates and then sets up, and
            // later calls only set up.
            if (!created)
            {
                plugin.Create();
                created = true;
            }
            plugin.SetupParameters();
        }

        public void SetPaused(bool paused)
        {

        }

        public void PrepareToClose()
        {
            plugin.PrepareToClose();
        }
        #endregion

        #region IPaneContent
        public void UpdateGUIFromCapabilities()
        {
        }
        #endregion
    }
}
