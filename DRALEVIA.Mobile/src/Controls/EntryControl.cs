/*
 * Extends Entry with bindable properties for focus chaining, keyboard flags and a text-entry
 * switch. When Completed fires with ReturnType Next, focus moves to NextView if it is an
 * IFocusableEntry. Setting KeyboardFlags rebuilds Keyboard, and setting IsTextEntryEnabled to
 * false clears Text through the PropertyChanged handler.
 */
using System;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public class EntryControl : Entry
    {
        /// <summary>
        /// One-way bindable target for focus chaining; the null default means Completed moves focus
        /// nowhere.
        /// </summary>
        public static readonly BindableProperty NextViewProperty = BindableProperty.Create("NextView",
                                                  typeof(View),
                                                  typeof(EntryControl),
                                                  null,
                                                  defaultBindingMode: BindingMode.OneWay);

        public View NextView
        {
            get
            {
                return GetValue(NextViewProperty) as View;
            }
            set
            {
                SetValue(NextViewProperty, value);
            }
        }


        public EntryControl()
        {
            Completed += OnNext;
            PropertyChanged += EntryControl_PropertyChanged;
        }

        private void EntryControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IsTextEntryEnabled):
                    SetEditableState(IsTextEntryEnabled);
                    break;
            }
        }

        private void SetEditableState(bool entryEnabled)
        {
            // Disabling discards any typed text, while enabling leaves Text as it is.
            if (!entryEnabled)
                Text = string.Empty;

        }

        /// <summary>
        /// The default of All does not invoke the changed callback, so Keyboard is only rebuilt
        /// once a different value is actually set.
        /// </summary>
        public static readonly BindableProperty KeyboardFlagsProperty =
            BindableProperty.Create(nameof(KeyboardFlags), typeof(KeyboardFlags), typeof(EntryControl),
          defaultValue: KeyboardFlags.All, defaultBindingMode: BindingMode.TwoWay,
          propertyChanged: OnKeyboardFlagsPropertyChanged);

        public KeyboardFlags KeyboardFlags
        {
            get { return (KeyboardFlags)GetValue(KeyboardFlagsProperty); }
            set { SetValue(KeyboardFlagsProperty, value); }
        }

        /// <summary>
        /// Does not disable the control itself; it only drives the text clearing in
        /// SetEditableState.
        /// </summary>
        public static readonly BindableProperty IsTextEntryEnabledProperty = BindableProperty.Create(nameof(IsTextEntryEnabled), typeof(bool), typeof(EntryControl), defaultValue: true, defaultBindingMode: BindingMode.OneWay);

        public bool IsTextEntryEnabled
        {
            get { return (bool)GetValue(IsTextEntryEnabledProperty); }
            set { SetValue(IsTextEntryEnabledProperty, value); }
        }

        public void OnNext(object sender, EventArgs e)
        {
            var control = sender as EntryControl;
            // The cast limits this to events raised by an EntryControl, and any other ReturnType,
            // such as Done, leaves focus where it is.
            if (control != null && control.ReturnType == ReturnType.Next)
            {
                var focusableElement = control.NextView as IFocusableEntry;
                focusableElement?.Focus();
            }
        }

        static void OnKeyboardFlagsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entry = bindable as EntryControl;
            if (entry != null)
            {
                entry.Keyboard = Keyboard.Create((KeyboardFlags)newValue);
            }
        }
    }
}
