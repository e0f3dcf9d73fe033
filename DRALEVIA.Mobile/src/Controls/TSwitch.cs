/*
 * Extends the Syncfusion switch with four colors for its thumb and track in the on and off states.
 * Each color is backed by a static BindableProperty, so it can be set from XAML, styles or data
 * bindings. The CLR properties only read and write through GetValue and SetValue on those
 * BindableProperty fields. Nothing in this class applies the colors to the switch's visuals or
 * reacts when they change. All four default to default(Color).
 */
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    /// <summary>
    /// Inherit Syncfusion.XForms.Buttons.SfSwitch
    /// </summary>
    public class TSwitch : SfSwitch
    {
        #region Constructor
        /// <summary>
        /// Create Customer SfSwitch
        /// </summary>
        public TSwitch()
        {
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Thumb Color On
        /// </summary>
        public Color ThumbColorOn 
        { 
            get
            {
                // The unboxing cast holds because ThumbColorOnProperty is registered with type
                // Color; when the property is unset this returns default(Color).
                return (Color)GetValue(ThumbColorOnProperty);
            }
            set
            {
                // Stores the value in the bindable-property store rather than in a backing field,
                // so bindings and styles that target ThumbColorOnProperty see the change.
                SetValue(ThumbColorOnProperty, value);
            }
        }

        /// <summary>
        /// Track Color On
        /// </summary>
        public Color TrackColorOn
        {
            get
            {
                // Same pattern as ThumbColorOn, reading from TrackColorOnProperty.
                return (Color)GetValue(TrackColorOnProperty);
            }
            set
            {
                // Bindings call SetValue on TrackColorOnProperty directly and skip this setter, so
                // any logic added here would not run for bound values.
                SetValue(TrackColorOnProperty, value);
            }
        }

        /// <summary>
        /// Thumb Color Off
        /// </summary>
        public Color ThumbColorOff
        {
            get
            {
                // Reads ThumbColorOffProperty and returns default(Color) until a value is set.
                return (Color)GetValue(ThumbColorOffProperty);
            }
            set
            {
                // Writes to ThumbColorOffProperty, which raises property-changed notifications.
                SetValue(ThumbColorOffProperty, value);
            }
        }

        /// <summary>
        /// Track Color Off
        /// </summary>
        public Color TrackColorOff
        {
            get
            {
                // Reads TrackColorOffProperty, with the same cast and default as the other three.
                return (Color)GetValue(TrackColorOffProperty);
            }
            set
            {
                // As with the other setters, bound values go to TrackColorOffProperty without
                // passing through here.
                SetValue(TrackColorOffProperty, value);
            }
        }
        #endregion

        #region Property Binding
        /// <summary>
        /// Bindable Propert ThumbColorOn
        /// </summary>
        public static readonly BindableProperty ThumbColorOnProperty = BindableProperty.Create(
            nameof(ThumbColorOn),
            typeof(Color),
            typeof(TSwitch),
            default(Color)
            );

        /// <summary>
        /// Bindable Property TrackColorOn
        /// </summary>
        public static readonly BindableProperty TrackColorOnProperty = BindableProperty.Create(
            nameof(TrackColorOn),
            typeof(Color),
            typeof(TSwitch),
            default(Color)
            );

        /// <summary>
        /// Brindable Property ThumbColorOff
        /// </summary>
        public static readonly BindableProperty ThumbColorOffProperty = BindableProperty.Create(
            nameof(ThumbColorOff),
            typeof(Color),
            typeof(TSwitch),
            default(Color)
            );

        /// <summary>
        /// Bindale Property TrackColorOff
        /// </summary>
        public static readonly BindableProperty TrackColorOffProperty = BindableProperty.Create(
            nameof(TrackColorOff),
            typeof(Color),
            typeof(TSwitch),
            default(Color)
            );
        #endregion
    }
}
