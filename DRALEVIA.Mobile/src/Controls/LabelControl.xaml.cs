/*
 * Turns strings with simple inline markup into FormattedString spans for three labels in this
 * ContentView. Each of the three text properties has a change callback that passes the new value
 * and a slot number (0 main text, 1 superscript, 2 text after the superscript) to FormatText.
 * FormatText splits the string on bold blocks and sup tags and keeps the piece for that slot. Null
 * or empty values clear the target label's spans. The font size and color properties have no
 * change callback, so changing them rebuilds no spans.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelControl : ContentView
    {
        public LabelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Main text. Its callback renders slot 0 into txtFormatedText. The empty default does not
        /// fire the callback; only later changes do.
        /// </summary>
        public static readonly BindableProperty FormattedLabelTextProperty = BindableProperty.Create(
                nameof(FormattedLabelText),
                typeof(string),
                typeof(LabelControl),
                string.Empty,
                BindingMode.TwoWay,
                propertyChanged: OnEventFormattedLabelTextChanged);

        public string FormattedLabelText
        {
            get { return (string)this.GetValue(FormattedLabelTextProperty); }
            set { this.SetValue(FormattedLabelTextProperty, value); }
        }

        private static void OnEventFormattedLabelTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null or empty value clears the spans from the previous value.
            if (newValue != null && !string.IsNullOrEmpty(newValue.ToString()))
            {
                var control = (LabelControl)bindable;
                control.txtFormatedText.FormattedText = FormatText(bindable, newValue, 0);
            }
            else
            {
                ((LabelControl)bindable).txtFormatedText.FormattedText = null;
            }
        }


        /// <summary>
        /// Same pattern as the main text, but for slot 1 into txtSuperscriptText. For
        /// "x&lt;sup&gt;2&lt;/sup&gt;y" this label shows "2".
        /// </summary>
        private static void OnEventSuperscriptTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null && !string.IsNullOrEmpty(newValue.ToString()))
            {
                var control = (LabelControl)bindable;
                control.txtSuperscriptText.FormattedText = FormatText(bindable, newValue, 1);
            }
            else
            {
                ((LabelControl)bindable).txtSuperscriptText.FormattedText = null;
            }
        }

        /// <summary>
        /// Slot 2 goes into txtPostSuperText. For "x&lt;sup&gt;2&lt;/sup&gt;y" this label shows
        /// "y".
        /// </summary>
        private static void OnEventPostSuperscriptTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null && !string.IsNullOrEmpty(newValue.ToString()))
            {
                var control = (LabelControl)bindable;
                control.txtPostSuperText.FormattedText = FormatText(bindable, newValue, 2);
            }
            else
            {
                ((LabelControl)bindable).txtPostSuperText.FormattedText = null;
            }
        }

        #region "SuperscriptText"

        public static readonly BindableProperty SuperscriptTextProperty = BindableProperty.Create(
                nameof(SuperscriptText),
                typeof(string),
                typeof(LabelControl),
                string.Empty,
                BindingMode.TwoWay,
                propertyChanged: OnEventSuperscriptTextChanged);

        public string SuperscriptText
        {
            get { return (string)this.GetValue(SuperscriptTextProperty); }
            set { this.SetValue(SuperscriptTextProperty, value); }
        }

        #endregion
        #region "PostSuperscriptText"

        public static readonly BindableProperty PostSuperscriptTextProperty = BindableProperty.Create(
                nameof(PostSuperscriptText),
                typeof(string),
                typeof(LabelControl),
                string.Empty,
                BindingMode.TwoWay,
                propertyChanged: OnEventPostSuperscriptTextChanged);

        public string PostSuperscriptText
        {
            get { return (string)this.GetValue(PostSuperscriptTextProperty); }
            set { this.SetValue(PostSuperscriptTextProperty, value); }
        }

        #endregion


        /// <summary>
        /// Stored only. With no propertyChanged callback, setting it leaves the current spans as
        /// they are.
        /// </summary>
        public static readonly BindableProperty FormattedLabelTextFontSizeProperty = BindableProperty.Create(
                nameof(FormattedLabelTextFontSize),
                typeof(int),
                typeof(LabelControl),
                default(int));

        public int FormattedLabelTextFontSize
        {
            get { return (int)this.GetValue(FormattedLabelTextFontSizeProperty); }
            set { this.SetValue(FormattedLabelTextFontSizeProperty, value); }
        }

        public static readonly BindableProperty FormattedLabelTextColorProperty = BindableProperty.Create(
                nameof(FormattedLabelTextColor),
                typeof(Color),
                typeof(LabelControl),
                Color.Default);

        public Color FormattedLabelTextColor
        {
            get { return (Color)this.GetValue(FormattedLabelTextColorProperty); }
            set { this.SetValue(FormattedLabelTextColorProperty, value); }
        }
        //-------------------TextDecoration-Superscript Text Styling--------------------------------------------
        #region "TextDecoration-SuperscriptText"

        public static readonly BindableProperty SuperscriptTextFontSizeProperty = BindableProperty.Create(
                nameof(SuperscriptTextFontSize),
                typeof(int),
                typeof(LabelControl),
                default(int),
                BindingMode.TwoWay);

        /// <summary>
        /// Stored only, like the other size and color properties. It is two-way and triggers no
        /// re-render.
        /// </summary>
        public int SuperscriptTextFontSize
        {
            get { return (int)this.GetValue(SuperscriptTextFontSizeProperty); }
            set { this.SetValue(SuperscriptTextFontSizeProperty, value); }
        }

        public static readonly BindableProperty SuperscriptTextColorProperty = BindableProperty.Create(
                nameof(SuperscriptTextColor),
                typeof(Color),
                typeof(LabelControl),
                Color.Default);

        public Color SuperscriptTextColor
        {
            get { return (Color)this.GetValue(SuperscriptTextColorProperty); }
            set { this.SetValue(SuperscriptTextColorProperty, value); }
        }
        /// <summary>
        /// Builds the spans for one slot. The string is cut into bold blocks and the text between
        /// them. A piece with a sup tag yields its part at position index, with tags removed. The
        /// first bold piece renders every piece and returns at once. A plain piece, only for slot
        /// 0, replaces the result with the first piece.
        /// </summary>
        private static FormattedString FormatText(BindableObject bindable, object newValue, int index)
        {
            var baseLine = new FormattedString();
            // The capture group keeps each bold block in the result. "Hi <b>Bob</b> there" becomes
            // "Hi ", "<b>Bob</b>", " there". Whitespace-only pieces are dropped, so input of only
            // spaces gives no pieces and an empty result.
            var currentTexts = Regex.Split(newValue.ToString(), @"(<b>[\s\S]+?<\/b>)").Where(l => l.Trim() != string.Empty && l.Trim() != " ").ToArray();
            var fonts = new string[] { };
            LabelControl labelControl = ((LabelControl)bindable);
            foreach (var currentText in currentTexts)
            {
                if (currentText.Contains("<sup>") || currentText.Contains("<SUP>"))
                {
                    // "x<sup>2</sup>y" splits into "x", "2", "y", so slots 0, 1 and 2 map to the
                    // text before, inside and after the superscript.
                    fonts = currentText.Split(new string[] { "<sup>", "</sup>", "<SUP>", "</SUP>" }, System.StringSplitOptions.None);
                    // Every call that meets a sup piece writes this flag, and slots 0 and 1 always
                    // write false. When more than one text property changes, the one handled last
                    // decides whether txtPostSuperText is visible.
                    labelControl.txtPostSuperText.IsVisible = fonts.Length > 2 && index == 2 && !string.IsNullOrEmpty(fonts[index]) ? true : false;
                    // fonts[index] assumes the split produced at least index + 1 parts.
                    // "x<sup>2</sup>y" gives three parts, enough for slot 2.
                    if (!string.IsNullOrEmpty(fonts[index]))
                    {
                        // The non-greedy pattern strips each remaining tag on its own, so
                        // "<i>2</i>" becomes "2".
                        string resultString = Regex.Replace(fonts[index], @"<.*?>", string.Empty);
                        baseLine.Spans.Add(new Span { Text = resultString });
                    }
                }
                else if (currentText.Contains("<b>"))
                {
                    // The first bold piece found renders the whole split string at once, bold and
                    // plain pieces in order, and then returns. Spans added by earlier pieces are
                    // cleared first.
                    baseLine.Spans.Clear();
                    foreach (var text in currentTexts)
                    {
                        if (text.Contains("<b>"))
                        {
                            string resultString = Regex.Replace(text, @"<.*?>", string.Empty);
                            baseLine.Spans.Add(new Span { Text = resultString, FontAttributes = FontAttributes.Bold });
                        }
                        else
                        {
                            baseLine.Spans.Add(new Span { Text = text, FontAttributes = FontAttributes.None });
                        }
                    }
                    return baseLine;
                }
                else
                {
                    // Slots 1 and 2 add nothing for plain text. The whole value counts as plain
                    // when it holds no bold block or sup tag.
                    if (index == 0)
                    {
                        // The string converts to a new FormattedString. This drops any spans that
                        // earlier sup pieces added, and it always uses the first piece, not
                        // currentText.
                        baseLine = (FormattedString)currentTexts.First();
                    }
                }
            }
            // Reached when no bold piece was found. The result is spans from sup pieces, a single
            // plain span for slot 0, or empty.
            return baseLine;
        }

        #endregion
    }
}
