/*
 * A shared command, created on first access, that takes the name of an EventEnum member as a
 * string and publishes that value through Messenger. For example, the parameter "StartOrResume"
 * publishes EventEnum.StartOrResume.
 */
using RelayCommand = Zalrevel.Startup.RelayCommand;
using System;
using System.Windows.Input;
using ObsaVex;

namespace InstructorApplication
{
    public static class Events
    {
        private static RelayCommand publishEventCommand;
        
        public static ICommand PublishEventCommand
        {
            get
            {
                if (publishEventCommand == null)
                {
                    publishEventCommand = new RelayCommand(
                        (parameter) =>
                        {
                            if (parameter == null) throw new ArgumentException("parameter is not a string");
                            EventEnum eventArg;
                            // A parameter that is not a string becomes null through "as", so
                            // TryParse fails and this throws, as it does for an unknown name.
                            if (!Enum.TryParse(parameter as string, out eventArg)) throw new ArgumentException(string.Format("parameter {0} is not an EventEnum", parameter));
                            Messenger.Publish(eventArg);
                        });
                }
                return publishEventCommand;
            }
        }
    }
}
