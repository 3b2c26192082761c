/*
 * Defines the attached Title property for step views and copies it into the WizardStep that
 * becomes the view's DataContext. SetTitle hooks DataContextChanged, removing the handler first so
 * repeated calls leave only one. The copy happens only on a DataContext change, so a title set
 * after the step is bound reaches it only at the next change. An unset title reads "empty".
 */
using System.Windows;
using System.Windows.Controls;
namespace Zalrevel.Startup
{
    public static class WizardStepProperties
    {
        public static readonly DependencyProperty Title = DependencyProperty.RegisterAttached("Title", typeof(string), typeof(UserControl), new PropertyMetadata("empty", null));

        public static void SetTitle(DependencyObject d, string value)
        {
            var p = d as FrameworkElement;
            if(p!=null)
            {
                p.DataContextChanged -= StepChanged;
                p.DataContextChanged += StepChanged;
            }

            d.SetValue(Title, value);
        }

        private static void StepChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var newStep = e.NewValue as WizardStep;
            if(newStep == null)
            {
                return;
            }
            var dependencyObject = sender as DependencyObject;
            if(dependencyObject == null)
            {
                return;
            }
            newStep.Title = GetTitle(dependencyObject);
        }

        public static string GetTitle(DependencyObject d)
        {
            return (string)d.GetValue(Title);
        }
    }
}
