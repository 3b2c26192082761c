using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace InstructorApplication
{
    /// <summary>
    /// A base for objects bound to the UI. Subclasses raise PropertyChanged either by name or with
    /// a lambda such as () =&gt; IsChecked, which GetPropertyName turns into "IsChecked", so
    /// renaming a property updates the notification with it.
    /// </summary>
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged(String propertyName)
        {
            // The handler is copied first, so a subscriber removed by another thread between the
            // check and the call cannot leave a null delegate to call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            var propertyName = PropertyChangedBase.GetPropertyName(property);
            NotifyPropertyChanged(propertyName);
        }

        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            var lambda = (LambdaExpression)property;

            System.Reflection.PropertyInfo propertyInfo;
            // A lambda whose body is not a member access, such as () => 5, throws
            // InvalidCastException here; a field access reaches the ArgumentException below.
            var memberExpression = (MemberExpression)lambda.Body;
            propertyInfo = memberExpression.Member as System.Reflection.PropertyInfo;

            if (propertyInfo == null)
            {
                throw new ArgumentException("The lambda expression 'property' should point to a valid Property");
            }

            return propertyInfo.Name;
        }
    }
}
