/*
 * Extends a ListView with bindable settings for scroll bars, scrolling and selected-item
 * background colour, and adds a command that receives tapped items. The constructor hooks the
 * list's own ItemTapped event, so any tap on a row is forwarded to whatever command is bound at
 * that moment. The scroll and colour properties are only stored here as bindable values with their
 * defaults.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public class ListViewControl: ListView 
    {
        /// <summary>
        /// Show scrollbar - true or false
        /// </summary>
        public static readonly BindableProperty ShowScrollBarsProperty =
             BindableProperty.Create(nameof(ShowScrollBars), typeof(bool), typeof(ListViewControl), 
                                     defaultValue: true, defaultBindingMode: BindingMode.OneWay);

        public bool ShowScrollBars
        {
            get { return (bool)GetValue(ShowScrollBarsProperty); }
            set { SetValue(ShowScrollBarsProperty, value); }
        }

        /// <summary>
        /// Defaults to true, so scrolling is on unless a binding or setter turns it off.
        /// </summary>
        public static readonly BindableProperty ScrollEnabledProperty =
             BindableProperty.Create(nameof(ScrollEnabled), typeof(bool), typeof(ListViewControl),
                                     defaultValue: true, defaultBindingMode: BindingMode.OneWay);

        public bool ScrollEnabled
        {
            get { return (bool)GetValue(ScrollEnabledProperty); }
            set { SetValue(ScrollEnabledProperty, value); }
        }

        /// <summary>
        /// No default value is given, so the command is null until one is bound or set, and taps
        /// are then ignored.
        /// </summary>
        public static readonly BindableProperty OnItemTappedCommandProperty =
             BindableProperty.Create(nameof(OnItemTappedCommand), typeof(ICommand), typeof(ListViewControl),
                                     defaultBindingMode: BindingMode.TwoWay);
        public ICommand OnItemTappedCommand
        {
            get { return (ICommand)GetValue(OnItemTappedCommandProperty); }
            set { SetValue(OnItemTappedCommandProperty, value); }
        }


        public static readonly BindableProperty SelectedItemBackgroundColorProperty =
             BindableProperty.Create(nameof(SelectedItemBackgroundColor), typeof(Color), typeof(ListViewControl),
                                     defaultValue: Color.Transparent,
                                     defaultBindingMode: BindingMode.OneWay);
        public Color SelectedItemBackgroundColor
        {
            get { return (Color)GetValue(SelectedItemBackgroundColorProperty); }
            set { SetValue(SelectedItemBackgroundColorProperty, value); }
        }
        public ListViewControl(): base()
        {
            // Subscribed once per instance in the constructor, so tap forwarding works from
            // creation without any setup call.
            this.ItemTapped += ListViewControlItemTapped;
        }

        private void ListViewControlItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The tapped item itself, not the event args, is both the CanExecute test and the
            // Execute parameter; if no command is set or CanExecute returns false, the tap does
            // nothing.
            if (OnItemTappedCommand != null && OnItemTappedCommand.CanExecute(e.Item))
            {
                OnItemTappedCommand.Execute(e.Item);
            }
        }
    }
}
