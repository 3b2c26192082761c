// Stands in for SimStore's view model locator (outside library): makes the view of a view model.
using System;

namespace SimStore
{
    public class ViewModelLocator
    {
        public static ViewModelLocator Instance { get; } = new ViewModelLocator();

        public IView CreateView<T>()
        {
            if (typeof(T) == typeof(OptionsViewModel))
            {
                return new OptionsView();
            }
            throw new ArgumentException("No view for " + typeof(T).Name);
        }
    }
}
