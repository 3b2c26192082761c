using System.Linq;
using System.Windows.Forms;
using LordaLor;

namespace Plugin_UserVariables
{
    /// <summary>
    /// The contract the Instructor Application's PluginManager looks for (it matches the
    /// interface by its name, IPlugin, and calls the members by reflection).
    /// </summary>
    public interface IPlugin
    {
        string DisplayName { get; }
        void Create();
        void SetupParameters();
        void PrepareToClose();
        object Content { get; }
    }

    /// <summary>
    /// Example plugin (copy Plugin_UserVariables.dll and LordaLor.dll beside the program): a pane
    /// that lists the session's user-defined variables and counts how often the plugin was opened
    /// in a variable of its own.
    /// </summary>
    public class UserVariablesPlugin : IPlugin
    {
        private IManikin manikin;
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };

        public string DisplayName { get { return "User variables"; } }

        public object Content { get { return list; } }

        public void Create()
        {
            manikin = Tools.CreateManikin();
        }

        /// <summary>
        /// Runs once the program is connected to the simulator: lists the variables as they stand,
        /// then counts this opening (a variable's own copy takes a new value only when the
        /// simulator reports it back).
        /// </summary>
        public void SetupParameters()
        {
            IUserDefinedVariableString opened = manikin.GetUserDefinedVariables().OfType<IUserDefinedVariableString>().FirstOrDefault(v => v.Name == "PluginOpened")
                ?? manikin.AddUserDefinedVariable("PluginOpened", "0");

            list.Items.Clear();
            foreach (IUserDefinedVariable variable in manikin.GetUserDefinedVariables())
            {
                list.Items.Add(variable.Name + " = " + variable.StringValue);
            }

            int count;
            int.TryParse(opened.Value, out count);
            opened.Value = (count + 1).ToString();
        }

        public void PrepareToClose()
        {
        }
    }
}
