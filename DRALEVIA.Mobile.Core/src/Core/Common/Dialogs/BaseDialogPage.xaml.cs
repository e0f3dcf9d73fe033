/*
 * Base for popup dialogs built on Rg.Plugins.Popup. A subclass constructor sets the title and
 * messages and assigns the OnApearing and OnDisapearing hooks. When the page appears, OnAppearing
 * copies the texts into its labels and then runs OnApearing, and when it goes away, OnDisappearing
 * runs OnDisapearing. A TaskCompletionSource made in the constructor carries the dialog's answer:
 * subclasses complete it from their button handlers, and callers await it through GetResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Core.Common.Dialogs
{
    public abstract partial class BaseDialogPage : PopupPage
    {
        /// <summary>
        /// Lets a View be set or bound as ActionsPlaceHolder, with one-way binding by default.
        /// </summary>
        public readonly static BindableProperty ActionsPlaceHolderProperty =
        BindableProperty.Create(nameof(ActionsPlaceHolder), typeof(View), typeof(BaseDialogPage), defaultBindingMode: BindingMode.OneWay);
        public List<FormattedString> Items { get; set; }

        protected Action OnApearing;
        protected Action OnDisapearing;
        /// <summary>
        /// Created once per page in the constructor. Because subclasses complete it with
        /// TrySetResult, the first answer is kept and later ones are ignored.
        /// </summary>
        protected TaskCompletionSource<object> Proccess;

        protected string messageTitle;
        protected string message1;
        protected string message2;

        protected string MessageTitle
        {
            get => messageTitle;
            set
            {
                messageTitle = value;
            }
        }

        protected string Message1
        {
            get => message1;
            set
            {
                message1 = value;
            }
        }

        protected string Message2
        {
            get => message2;
            set
            {
                message2 = value;
            }
        }

        public BaseDialogPage()
        {
            InitializeComponent();
            // The base constructor runs before any subclass constructor body, so this task already
            // exists when a subclass assigns its hooks.
            Proccess = new TaskCompletionSource<object>();
        }

        public View ActionsPlaceHolder
        {
            get => (View)GetValue(ActionsPlaceHolderProperty);
            set => SetValue(ActionsPlaceHolderProperty, value);
        }
        
        protected override void OnAppearing()
        {
            base.OnAppearing();

            lblTitle.Text = MessageTitle;

            // Each message label gets its text and is made visible only when that text is
            // non-empty; otherwise it keeps the state set in the markup.
            if (!string.IsNullOrEmpty(Message1))
            {
                lblMessage1.Text = Message1;
                lblMessage1.IsVisible = true;
            }

            if (!string.IsNullOrEmpty(Message2))
            {
                lblMessage2.Text = Message2;
                // The separator is shown only together with the second message.
                lblSeparator.IsVisible = true;
                lblMessage2.IsVisible = true;
            }

            if(Items != null && Items.Count > 0)
            {
                collectionItems.ItemsSource = Items;
                collectionItems.IsVisible = true;

                // Treats the current HeightRequest as the height of one row and scales it by the
                // item count; for example, 40 with 3 items gives 120.
                double sizeRequest = collectionItems.HeightRequest * Items.Count;
                collectionItems.HeightRequest = sizeRequest;
            }

            // The hook runs after the labels are filled, so subclass code here can rely on the
            // texts being set.
            OnApearing?.Invoke();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            OnDisapearing?.Invoke();
        }

        /// <summary>
        /// The returned task completes when a subclass sets the result through one of its button
        /// handlers.
        /// </summary>
        public virtual Task<object> GetResult()
        {
            return Proccess?.Task;
        }
    }
}
