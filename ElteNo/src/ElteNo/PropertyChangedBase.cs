/*
 * Gives classes a PropertyChanged event that can be raised by property name or by a lambda such as
 * () => Title, in which case the name is read from the lambda's expression tree.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace ElteNo
{
	public class PropertyChangedBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void NotifyPropertyChanged(string propertyName)
		{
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

			// A body that is not a member access, such as () => 5, fails this cast with
			// InvalidCastException rather than the ArgumentException below.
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
