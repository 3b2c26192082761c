/*
 * Presents any object as an IPlugin by looking up its public Create, SetupParameters and
 * PrepareToClose methods and the getters of its Content and DisplayName properties once, in the
 * constructor, then forwarding each interface member to them through reflection. Matching is by
 * member name alone, so the wrapped object never has to be cast to IPlugin here.
 */
using System.Reflection;

namespace InstructorApplication
{
    internal class PluginWrapper : IPlugin
    {
        private object plugin;
        private System.Type type;

        private MethodInfo createMethod;
        private MethodInfo setupParametersMethod;
        private MethodInfo prepareToCloseMethod;

        private MethodInfo getContentMethod;
        private MethodInfo getDisplayNameMethod;



        /// <summary>
        /// Type.GetMethod with just a name throws AmbiguousMatchException when the plugin overloads
        /// that method, so each of the three methods must exist only once.
        /// </summary>
        public PluginWrapper(object plugin)
        {
            this.plugin = plugin;
            this.type = plugin.GetType();

            createMethod = type.GetMethod("Create");
            setupParametersMethod = type.GetMethod("SetupParameters");
            prepareToCloseMethod = type.GetMethod("PrepareToClose");

            // GetProperty returns null when the plugin has no public Content property, and the
            // next call then throws, so such an object cannot be wrapped.
            PropertyInfo contentProperty = type.GetProperty("Content");
            getContentMethod = contentProperty.GetGetMethod();

            PropertyInfo displayNameProperty = type.GetProperty("DisplayName");
            getDisplayNameMethod = displayNameProperty.GetGetMethod();
        }

        string IPlugin.DisplayName
        {
            get
            {
                // The "as" cast yields null if the plugin's getter returns something other than a
                // string.
                return getDisplayNameMethod.Invoke(plugin, null) as string;
            }
        }

        void IPlugin.Create()
        {
            createMethod.Invoke(plugin, null);
        }

        void IPlugin.SetupParameters()
        {
            setupParametersMethod.Invoke(plugin, null);
        }

        void IPlugin.PrepareToClose()
        {
            prepareToCloseMethod.Invoke(plugin, null);
        }
        
        object IPlugin.Content
        {
            get
            {
                return getContentMethod.Invoke(plugin, null);
            }
        }
    }
}
