/*
 * Draws a three-step progress header from three bindable flags, and setting any flag redraws the
 * labels. SetText checks the flags in the order one, two, three and styles only the first that is
 * true. That label gets its text, a highlight color and an 80-unit height. It is also widened to
 * two grid columns, and the other labels' columns shift to make room.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StepsControl : ContentView
    {
        public StepsControl()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
            }
        }

        public bool IsStepOne
        {
            get => (bool)GetValue(IsStepOneProperty);
            set => SetValue(IsStepOneProperty, value);
        }

        public bool IsStepTwo
        {
            get => (bool)GetValue(IsStepTwoProperty);
            set => SetValue(IsStepTwoProperty, value);
        }

        public bool IsStepThree
        {
            get => (bool)GetValue(IsStepThreeProperty);
            set => SetValue(IsStepThreeProperty, value);
        }

        /// <summary>
        /// All three properties default to false and bind two-way. They share OnValueChange, so a
        /// change to any one of them re-runs the whole layout.
        /// </summary>
        public static readonly BindableProperty IsStepOneProperty =
            BindableProperty.Create(nameof(IsStepOne), typeof(bool), typeof(StepsControl), defaultValue: false, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnValueChange);

        public static readonly BindableProperty IsStepTwoProperty =
           BindableProperty.Create(nameof(IsStepTwo), typeof(bool), typeof(StepsControl), defaultValue: false, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnValueChange);

        public static readonly BindableProperty IsStepThreeProperty =
            BindableProperty.Create(nameof(IsStepThree), typeof(bool), typeof(StepsControl), defaultValue: false, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnValueChange);

        private static void OnValueChange(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (StepsControl)bindable;
            control.SetText();
        }

        /// <summary>
        /// No branch resets labels styled by an earlier call, so their earlier text, color and
        /// height stay.
        /// </summary>
        private void SetText()
        {
            // Each branch ends in a return, so if both IsStepOne and IsStepTwo are true, only step
            // one is styled.
            if (IsStepOne)
            {
                StepOneTxt.Text = " Step 1 - Account & Personal Information";
                StepOneTxt.BackgroundColor = Color.FromHex("#0190B8");
                StepOneTxt.Margin = new Thickness(0, 0, 5, 0);
                StepOneTxt.HeightRequest = 80;
                // Step one takes two columns, so step two moves to column 2 and step three to
                // column 3.
                Grid.SetColumnSpan(StepOneTxt, 2);
                Grid.SetColumn(StepTwoTxt, 2);
                Grid.SetColumn(StepThreeTxt, 3);

                return;
            }

            if (IsStepTwo)
            {
                StepTwoTxt.Text = " Step 2 - Login Information ";
                StepTwoTxt.BackgroundColor = Color.FromHex("#0190B8");
                StepTwoTxt.HeightRequest = 80;
                Grid.SetColumnSpan(StepTwoTxt, 2);
                // Step two spans columns 1 and 2, and step three stays after it in column 3.
                Grid.SetColumn(StepTwoTxt, 1);
                Grid.SetColumn(StepThreeTxt, 3);
                
                return;
            }
            
            if (IsStepThree)
            {
                StepThreeTxt.Text = "Step 3 - Verify Information ";
                StepThreeTxt.BackgroundColor = Color.FromHex("#0190B8");
                StepThreeTxt.HeightRequest = 80;
                StepThreeTxt.Margin = new Thickness(5, 0, 10, 0);
                // Step two sits at column 1, and step three spans columns 2 and 3.
                Grid.SetColumn(StepTwoTxt, 1);
                Grid.SetColumnSpan(StepThreeTxt, 2);
                Grid.SetColumn(StepThreeTxt, 2);
            }

        }
    }
}
