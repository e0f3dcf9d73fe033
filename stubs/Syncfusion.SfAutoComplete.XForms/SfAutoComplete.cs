// Stand-in for Syncfusion's auto-complete box (Syncfusion.SfAutoComplete.XForms.SfAutoComplete): a
// view holding its text, suggestions source, selected item and settings.
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.SfAutoComplete.XForms
{
    /// <summary>
    /// This stub's enum holds only Contains, and Contains is the default here; Syncfusion's
    /// SuggestionMode also offers StartsWith, EndsWith, Equals and case-sensitive variants, and its
    /// control defaults to StartsWith.
    /// </summary>
    public enum SuggestionMode
    {
        Contains
    }

    /// <summary>
    /// Syncfusion's control filters DataSource against the typed Text and shows the matches in a
    /// drop-down. This stub filters nothing, shows no drop-down and never changes Text or
    /// SelectedItem on its own. Those values change only when set or bound from outside, and the
    /// remaining properties are stored without any effect.
    /// </summary>
    public class SfAutoComplete : View
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(IEnumerable), typeof(SfAutoComplete), null);
        public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfAutoComplete), null);
        public static readonly BindableProperty DropDownTextColorProperty = BindableProperty.Create(nameof(DropDownTextColor), typeof(Color), typeof(SfAutoComplete), Color.Default);
        public static readonly BindableProperty DropDownTextSizeProperty = BindableProperty.Create(nameof(DropDownTextSize), typeof(double), typeof(SfAutoComplete), 0d);
        public static readonly BindableProperty EnableAutoSizeProperty = BindableProperty.Create(nameof(EnableAutoSize), typeof(bool), typeof(SfAutoComplete), false);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfAutoComplete), null);
        public static readonly BindableProperty MaximumDropDownHeightProperty = BindableProperty.Create(nameof(MaximumDropDownHeight), typeof(double), typeof(SfAutoComplete), 0d);
        public static readonly BindableProperty NoResultsFoundTextProperty = BindableProperty.Create(nameof(NoResultsFoundText), typeof(string), typeof(SfAutoComplete), null);
        public static readonly BindableProperty PopupDelayProperty = BindableProperty.Create(nameof(PopupDelay), typeof(double), typeof(SfAutoComplete), 0d);
        public static readonly BindableProperty SearchDelayProperty = BindableProperty.Create(nameof(SearchDelay), typeof(double), typeof(SfAutoComplete), 0d);
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfAutoComplete), null, BindingMode.TwoWay);
        public static readonly BindableProperty ShowBorderProperty = BindableProperty.Create(nameof(ShowBorder), typeof(bool), typeof(SfAutoComplete), true);
        public static readonly BindableProperty SuggestionModeProperty = BindableProperty.Create(nameof(SuggestionMode), typeof(SuggestionMode), typeof(SfAutoComplete), SuggestionMode.Contains);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfAutoComplete), null, BindingMode.TwoWay);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfAutoComplete), Color.Default);
        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(SfAutoComplete), 0d);
        public static readonly BindableProperty WatermarkProperty = BindableProperty.Create(nameof(Watermark), typeof(string), typeof(SfAutoComplete), null);

        public IEnumerable DataSource
        {
            get => (IEnumerable)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        public string DisplayMemberPath
        {
            get => (string)GetValue(DisplayMemberPathProperty);
            set => SetValue(DisplayMemberPathProperty, value);
        }

        public Color DropDownTextColor
        {
            get => (Color)GetValue(DropDownTextColorProperty);
            set => SetValue(DropDownTextColorProperty, value);
        }

        public double DropDownTextSize
        {
            get => (double)GetValue(DropDownTextSizeProperty);
            set => SetValue(DropDownTextSizeProperty, value);
        }

        public bool EnableAutoSize
        {
            get => (bool)GetValue(EnableAutoSizeProperty);
            set => SetValue(EnableAutoSizeProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public double MaximumDropDownHeight
        {
            get => (double)GetValue(MaximumDropDownHeightProperty);
            set => SetValue(MaximumDropDownHeightProperty, value);
        }

        public string NoResultsFoundText
        {
            get => (string)GetValue(NoResultsFoundTextProperty);
            set => SetValue(NoResultsFoundTextProperty, value);
        }

        public double PopupDelay
        {
            get => (double)GetValue(PopupDelayProperty);
            set => SetValue(PopupDelayProperty, value);
        }

        public double SearchDelay
        {
            get => (double)GetValue(SearchDelayProperty);
            set => SetValue(SearchDelayProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public bool ShowBorder
        {
            get => (bool)GetValue(ShowBorderProperty);
            set => SetValue(ShowBorderProperty, value);
        }

        public SuggestionMode SuggestionMode
        {
            get => (SuggestionMode)GetValue(SuggestionModeProperty);
            set => SetValue(SuggestionModeProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public double TextSize
        {
            get => (double)GetValue(TextSizeProperty);
            set => SetValue(TextSizeProperty, value);
        }

        public string Watermark
        {
            get => (string)GetValue(WatermarkProperty);
            set => SetValue(WatermarkProperty, value);
        }
    }
}
