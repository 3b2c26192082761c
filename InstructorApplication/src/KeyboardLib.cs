/*
 * Watches every WPF input event before it is routed and turns a small set of keys into application
 * events sent through Messenger. SetupKeyboardHook attaches Current_PreNotifyInput to the input
 * manager, and that handler passes only keyboard events on to KeyPreview. KeyPreview first drops
 * three kinds of event: those stamped at the time set by IgnoreNextKeys, key-up events, and an
 * event whose hash equals the one before it. It then maps Space, F1 to F4, F9 to F11 and Escape to
 * events. The two static fields hold this filtering state across calls.
 */
using Zalrevel.ManikinCapabilitiesHelper;
using ElteNoWPF.EventViews;
using ObsaVex;
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace InstructorApplication
{
    internal static class KeyboardLib
    {
        /// <summary>
        /// Hash of the last key-down that passed the timestamp check, kept so that an identical
        /// event arriving next is seen as a repeat.
        /// </summary>
        static int lastInputHash = 0;
        /// <summary>
        /// Tick count recorded by IgnoreNextKeys, or -1 until it is called; an event is dropped
        /// only when its Timestamp equals this value exactly.
        /// </summary>
        static int ignoreKeysAtTimestamp = -1;
        const string TagConsumesSpace = "ConsumesSpace";

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
        static extern IntPtr GetFocus();

        /// <summary>
        /// Returns null when no window has focus or when the focused handle does not belong to a
        /// WinForms control, as Control.FromHandle gives.
        /// </summary>
        static Control GetFocusedWinformsControl()
        {
            IntPtr h = GetFocus();
            if (h != IntPtr.Zero)
                return Control.FromHandle(h);
            return null;
        }

        /// <summary>
        /// XOR of the timestamp, both key fields and the up/down state, so two deliveries of the
        /// same physical event give the same value.
        /// </summary>
        static int GetHash(KeyEventArgs a)
        {
            int apa = a.Timestamp;
            apa ^= (int)a.Key;
            apa ^= (int)a.SystemKey;
            apa ^= a.IsDown ? 1324 : 5523;
            apa ^= a.IsUp ? 4234 : 3242;
            return apa;
        }

        static void KeyPreview(KeyEventArgs input)
        {
            if (input.Timestamp == ignoreKeysAtTimestamp)
                return; //Ignoring keys on purpose

            if (!input.IsDown)
                return; //We need to test for FnLock in the DOWN state, the UP state may be debounced

            // With Alt held, WPF reports Key.System and puts the real key in SystemKey, so Alt+F4
            // reaches the F4 branch below.
            Key key = input.Key == Key.System ? input.SystemKey : input.Key;

            int hash = GetHash(input);
            // The comparison is taken before lastInputHash is overwritten, so only back-to-back
            // identical events are skipped.
            bool hm = hash == lastInputHash;
            lastInputHash = hash;
            if (hm)
                return; //Workaround. If you click a button, both up and down is fired twice...

            // Space toggles pause unless a WinForms control tagged ConsumesSpace has focus, or the
            // keyboard target is outside MainWindow or is tagged ConsumesSpace.
            if (key == Key.Space)
            {
                Control wfControl = GetFocusedWinformsControl();
                if (wfControl != null)
                {
                    string wfControlTag = wfControl.Tag as string;
                    if (wfControlTag == TagConsumesSpace)
                        return;
                }
                if (input.KeyboardDevice != null && input.KeyboardDevice.Target != null)
                {
                    IInputElement e = input.KeyboardDevice.Target;
                    DependencyObject o = e as DependencyObject;
                    Window w = Window.GetWindow(o);
                    // Space pressed in any other window, such as a dialog, passes through
                    // untouched.
                    if (!(w is MainWindow))
                        return;

                    FrameworkElement fe = e as FrameworkElement;
                    string tag = fe != null ? fe.Tag as string : null;
                    if (tag == TagConsumesSpace)
                        return;
                }
                // Also reached when there is no keyboard target and no tagged WinForms control has
                // focus.
                Messenger.Publish(EventEnum.TogglePaused);
                input.Handled = true;
                return;
            }

            if (key == Key.F1) //F1
            {
                Messenger.Publish(EventEnum.Help);
                input.Handled = true;
                return;
            }

            if (key == Key.F2) //F2
            {
                Messenger.Publish(EventEnum.BackToLastLayout);
                input.Handled = true;
                return;
            }

            if (key == Key.F3) //F3
            {
                Messenger.Publish(EventEnum.ToogleAllowLayout);
                input.Handled = true;
                return;
            }

            if (key == Key.F4) //F4
            {
                // Either Alt key held with F4 publishes Exit. F4 alone publishes AddComment.
                if (input.KeyboardDevice.IsKeyDown(Key.LeftAlt) || input.KeyboardDevice.IsKeyDown(Key.RightAlt))
                    Messenger.Publish(EventEnum.Exit);
                else
                    Messenger.Publish(EventEnum.AddComment);
                input.Handled = true;
                return;
            }

            if (key == Key.F9) //F9
            {
                EventViewSearchFocus();
                input.Handled = true;
                return;
            }

            if (key == Key.F10) //F10
            {
                Messenger.Publish(EventEnum.SupportMaterial);
                input.Handled = true;
                return;
            }

            if (key == Key.F11) //F11
            {
                Messenger.Publish(EventEnum.ToggleFullScreen);
                input.Handled = true;
                return;
            }

            // Escape is not marked Handled, so the focused element still receives it after
            // ExitFullScreen is published.
            if (key == Key.Escape) //Escape
            {
                Messenger.Publish(EventEnum.ExitFullScreen);
                return;
            }
        }

        static void Current_PreNotifyInput(object sender, NotifyInputEventArgs e)
        {
            StagingAreaInputItem si = e.StagingItem;
            if (si == null)
                return;

            KeyEventArgs input = si.Input as KeyEventArgs;
            if (input == null)
                return;

            KeyPreview(input);
        }

        public static void SetupKeyboardHook()
        {
            // PreNotifyInput fires for each input before it reaches any element, so KeyPreview
            // sees keys ahead of the controls' own handlers.
            InputManager.Current.PreNotifyInput += Current_PreNotifyInput;
        }

        internal static void IgnoreNextKeys()
        {
            // Only events stamped with this exact tick count are ignored afterwards.
            ignoreKeysAtTimestamp = Environment.TickCount;
        }

        static void EventViewSearchFocus()
        {
            // TypeIn is published only while the session is not paused. The F9 branch still marks
            // the key handled either way.
            if (!Global.SessionLib.IsPaused)
                Messenger.Publish(EventSearchEnum.TypeIn);
            return;
        }

    }
}
