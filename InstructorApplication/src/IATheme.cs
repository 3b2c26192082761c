using System;
using Xceed.Wpf.AvalonDock.Themes;

namespace InstructorApplication
{
    public class IATheme : Theme
    {
        /// <summary>
        /// Gets resource uri for selected theme
        /// </summary>
        public override Uri GetResourceUri()
        {
            // Relative pack URI, so Theme.xaml must be compiled into the InstructorApplication
            // assembly.
            return new Uri("/InstructorApplication;component/Base/Theme.xaml", UriKind.Relative);
        }
    }
}
