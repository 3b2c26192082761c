/*
 * Base for startup types such as BackgroundThread and WizardStep, providing PropertyChanged raised
 * by name or by a lambda naming the property.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Zalrevel.Startup
{
	public class NotifyPropertyChangedBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void NotifyPropertyChanged(string propertyName)
		{
			// Copying the delegate first means a handler removed on another thread between the
			// check and the call cannot leave a null to invoke.
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void NotifyPropertyChanged<T>(Expression<Func<T>> property)
		{
			var propertyName = GetPropertyName(property);
			NotifyPropertyChanged(propertyName);
		}

		public static string GetPropertyName<T>(Expression<Func<T>> property)
		{
			var expression = (MemberExpression)property.Body;
			var propertyInfo = expression.Member as PropertyInfo;
			if (propertyInfo == null)
			{
				throw new ArgumentException("The lambda expression 'property' should point to a valid Property");
			}
			return propertyInfo.Name;
		}
	}
}
