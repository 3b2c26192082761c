/*
 * Setting the attached flag to true on a ListBox hooks its Loaded, Unloaded and
 * ItemsSource-replaced notifications, and each of these disposes the previous Capture before
 * making a new one. A Capture listens to the list box's current ItemsSource collection and scrolls
 * to items as they are added. The static dictionary links each list box to its latest Capture, and
 * clearing the flag unhooks the handlers and disposes that Capture.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace InstructorApplication
{
	/// <summary>
	/// Attached property that scrolls a ListBox to each item added to its ItemsSource, tracking
	/// subscriptions per ListBox.
	/// </summary>
	public class StatusBarListBoxBehavior
	{
		/// <summary>
		/// A disposed Capture stays in the dictionary until the next Loaded or ItemsSource change
		/// overwrites its entry.
		/// </summary>
		private static readonly Dictionary<ListBox, Capture> Associations
			= new Dictionary<ListBox, Capture>();

		/// <summary>
		/// The default is false, so a list box without the flag set subscribes nothing.
		/// </summary>
		public static readonly DependencyProperty ScrollOnNewItemProperty =
			DependencyProperty.RegisterAttached(
				"ScrollOnNewItem", typeof(bool), typeof(StatusBarListBoxBehavior),
				new UIPropertyMetadata(false, OnScrollOnNewItemChanged));

		public static bool GetScrollOnNewItem(DependencyObject obj)
		{
			return (bool)obj.GetValue(ScrollOnNewItemProperty);
		}

		public static void SetScrollOnNewItem(DependencyObject obj, bool value)
		{
			obj.SetValue(ScrollOnNewItemProperty, value);
		}

		public static void OnScrollOnNewItemChanged(
			DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			ListBox listBox = d as ListBox;
			if (listBox == null)
				return;

			bool oldValue = (bool)e.OldValue, newValue = (bool)e.NewValue;
			if (newValue == oldValue)
				return;

			if (newValue)
			{
				// The collection subscription is deferred to Loaded and renewed whenever
				// ItemsSource is replaced.
				listBox.Loaded += ListBox_Loaded;
				listBox.Unloaded += ListBox_Unloaded;
				// ItemsSource has no changed event of its own, so the property descriptor's
				// value-changed hook reports when it is replaced.
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(listBox)["ItemsSource"];
				descriptor.AddValueChanged(listBox, ListBox_ItemsSourceChanged);
			}
			else
			{
				listBox.Loaded -= ListBox_Loaded;
				listBox.Unloaded -= ListBox_Unloaded;
				if (Associations.ContainsKey(listBox))
					Associations[listBox].Dispose();
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(listBox)["ItemsSource"];
				descriptor.RemoveValueChanged(listBox, ListBox_ItemsSourceChanged);
			}
		}

		private static void ListBox_ItemsSourceChanged(object sender, EventArgs e)
		{
			ListBox listBox = (ListBox)sender;
			if (Associations.ContainsKey(listBox))
				Associations[listBox].Dispose();
			// A Capture is made even when the new source is null or not observable; it then
			// subscribes to nothing.
			Associations[listBox] = new Capture(listBox);
		}

		private static void ListBox_Unloaded(object sender, RoutedEventArgs e)
		{
			ListBox listBox = (ListBox)sender;
			if (Associations.ContainsKey(listBox))
				Associations[listBox].Dispose();
			// Loaded was removed on the first load and is added again here, so a list box
			// that is loaded again subscribes again.
			listBox.Loaded -= ListBox_Loaded;
			listBox.Loaded += ListBox_Loaded;
		}

		private static void ListBox_Loaded(object sender, RoutedEventArgs e)
		{
			ListBox listBox = (ListBox)sender;
			var incc = listBox.Items as INotifyCollectionChanged;
			if (incc == null)
				return;
			listBox.Loaded -= ListBox_Loaded;
			if (Associations.ContainsKey(listBox))
				Associations[listBox].Dispose();
			Associations[listBox] = new Capture(listBox);
		}

		private class Capture : IDisposable
		{
			private readonly ListBox listBox;
			private readonly INotifyCollectionChanged incc;

			public Capture(ListBox listBox)
			{
				this.listBox = listBox;
				// The source is read once here, so Dispose unsubscribes from this same collection
				// even if ItemsSource has since been replaced.
				incc = listBox.ItemsSource as INotifyCollectionChanged;
				if (incc != null)
				{
					incc.CollectionChanged += incc_CollectionChanged;
				}
			}

			private void incc_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				// Remove, Reset and other actions do not scroll.
				if (e.Action == NotifyCollectionChangedAction.Add)
				{
					// Only the first added item is scrolled into view.
					listBox.ScrollIntoView(e.NewItems[0]);
				}
			}

			public void Dispose()
			{
				if (incc != null)
					incc.CollectionChanged -= incc_CollectionChanged;
			}
		}
	}
}
