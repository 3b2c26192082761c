/*
 * Lets XAML bind a PasswordBox's text through an attached Password property, because the box's own
 * Password cannot be a binding target. Setting Attach to true hooks the box's PasswordChanged
 * event, which copies the typed text into the attached property. A change that reaches the
 * attached property from a binding is written back into the box. The private IsUpdating flag marks
 * copies that started in the box, so they are not written back.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    public static class PasswordHelper
    {
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password", typeof (string), typeof (PasswordHelper),
                new FrameworkPropertyMetadata(String.Empty, OnPasswordPropertyChanged));

        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof (bool), typeof (PasswordHelper),
                new PropertyMetadata(false, Attach));

        /// <summary>
        /// Per-box flag that is true only while PasswordChanged is copying the box's text out; it
        /// has no public accessors.
        /// </summary>
        private static readonly DependencyProperty IsUpdatingProperty =
            DependencyProperty.RegisterAttached("IsUpdating", typeof (bool), typeof (PasswordHelper));

        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dp)
        {
            return (bool) dp.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject dp)
        {
            return (string) dp.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }

        private static bool GetIsUpdating(DependencyObject dp)
        {
            return (bool) dp.GetValue(IsUpdatingProperty);
        }

        private static void SetIsUpdating(DependencyObject dp, bool value)
        {
            dp.SetValue(IsUpdatingProperty, value);
        }

        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            // The handler is detached while Password is assigned, so the assignment does not raise
            // PasswordChanged back into this helper. It is re-added afterwards, which hooks the
            // event even if Attach was never set.
            passwordBox.PasswordChanged -= PasswordChanged;

            // Skips the write-back when the change came from the box itself, which would otherwise
            // reassign the same text into it.
            if (!GetIsUpdating(passwordBox))
            {
                passwordBox.Password = (string) e.NewValue;
            }
            passwordBox.PasswordChanged += PasswordChanged;
        }

        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;

            if (passwordBox == null)
                return;

            // An old value of true removes the handler and a new value of true adds it, so
            // switching Attach from true to false unhooks the box.
            if ((bool) e.OldValue)
            {
                passwordBox.PasswordChanged -= PasswordChanged;
            }

            if ((bool) e.NewValue)
            {
                passwordBox.PasswordChanged += PasswordChanged;
            }
        }

        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            SetIsUpdating(passwordBox, true);
            SetPassword(passwordBox, passwordBox.Password);
            SetIsUpdating(passwordBox, false);
        }
    }
}
