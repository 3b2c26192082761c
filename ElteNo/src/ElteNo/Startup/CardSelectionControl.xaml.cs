using ElteNoPublic.Tools;
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;


namespace ElteNo.Startup
{
    [System.Windows.Markup.ContentProperty("InnerContent")]
    /// <summary>
    /// Interaction logic for CardSelectionControl.xaml
    /// </summary>
    public partial class CardSelectionControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Card with a title, a text, an IsSelected flag and arbitrary inner content; InnerContent
        /// is the XAML content property, so child elements placed inside the tag land there.
        /// </summary>
        public CardSelectionControl()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised from the dependency property change callbacks, so bindings that listen on
        /// INotifyPropertyChanged rather than on the dependency properties still see Title, Text
        /// and IsSelected change.
        /// </summary>
        protected virtual void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Title.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(CardSelectionControl), new PropertyMetadata(null, 
                (System.Windows.DependencyObject e,  DependencyPropertyChangedEventArgs a)=>{ 
                    (e as CardSelectionControl).NotifyPropertyChanged("Title"); 


                }
            ));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Text.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(CardSelectionControl), new PropertyMetadata(null,
                (System.Windows.DependencyObject e, DependencyPropertyChangedEventArgs a) =>
                {
                    (e as CardSelectionControl).NotifyPropertyChanged("Text");


                }
            ));


        /// <summary>
        /// Defaults to false; every change, including one made by a style or binding, also raises
        /// PropertyChanged.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsSelected.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(CardSelectionControl), new PropertyMetadata(false, (System.Windows.DependencyObject e, DependencyPropertyChangedEventArgs a) => {
                          (e as CardSelectionControl).NotifyPropertyChanged("IsSelected");

                      }
            ));

        /// <summary>
        /// Has no change callback, so unlike the other properties it never raises PropertyChanged.
        /// </summary>
        public object InnerContent
        {
            get { return GetValue(InnerContentProperty); }
            set { SetValue(InnerContentProperty, value); }
        }

        // Using a DependencyProperty as the backing store for InnerContent.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty InnerContentProperty =
            DependencyProperty.Register("InnerContent", typeof(object), typeof(CardSelectionControl), new PropertyMetadata());



    }
}
