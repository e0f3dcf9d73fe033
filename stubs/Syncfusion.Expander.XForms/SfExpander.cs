// Stand-in for Syncfusion's expander (Syncfusion.XForms.Expander.SfExpander): a header over a
// content that is laid out only while IsExpanded; tapping the header toggles IsExpanded.
using Xamarin.Forms;

namespace Syncfusion.XForms.Expander
{
    public enum IconPosition
    {
        None
    }

    /// <summary>
    /// Draws no expand icon and leaves HeaderBackgroundColor, HeaderIconPosition and IconColor
    /// unused, while the library's expander shows a coloured header with an icon.
    /// </summary>
    public class SfExpander : Layout<View>
    {
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(SfExpander), null,
            propertyChanged: (b, o, n) => ((SfExpander)b).header.Content = (View)n);
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(SfExpander), null,
            propertyChanged: (b, o, n) => ((SfExpander)b).OnContentChanged((View)o, (View)n));
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(SfExpander), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfExpander)b).InvalidateLayout());
        public static readonly BindableProperty HeaderBackgroundColorProperty = BindableProperty.Create(nameof(HeaderBackgroundColor), typeof(Color), typeof(SfExpander), Color.Default);
        public static readonly BindableProperty HeaderIconPositionProperty = BindableProperty.Create(nameof(HeaderIconPosition), typeof(IconPosition), typeof(SfExpander), IconPosition.None);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(SfExpander), Color.Default);

        private readonly ContentView header = new ContentView();

        public SfExpander()
        {
            header.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsExpanded = !IsExpanded) });
            Children.Add(header);
        }

        public View Header
        {
            get => (View)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public Color HeaderBackgroundColor
        {
            get => (Color)GetValue(HeaderBackgroundColorProperty);
            set => SetValue(HeaderBackgroundColorProperty, value);
        }

        public IconPosition HeaderIconPosition
        {
            get => (IconPosition)GetValue(HeaderIconPositionProperty);
            set => SetValue(HeaderIconPositionProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        private void OnContentChanged(View oldContent, View newContent)
        {
            if (oldContent != null)
                Children.Remove(oldContent);
            if (newContent != null)
                Children.Add(newContent);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var size = header.Measure(widthConstraint, heightConstraint).Request;
            if (IsExpanded && Content != null)
            {
                var content = Content.Measure(widthConstraint, heightConstraint).Request;
                size = new Size(System.Math.Max(size.Width, content.Width), size.Height + content.Height);
            }
            return new SizeRequest(size);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            var headerHeight = header.Measure(width, height).Request.Height;
            LayoutChildIntoBoundingRegion(header, new Rectangle(x, y, width, headerHeight));
            if (Content != null)
                LayoutChildIntoBoundingRegion(Content, new Rectangle(x, y + headerHeight, width, IsExpanded ? height - headerHeight : 0));
        }
    }
}
