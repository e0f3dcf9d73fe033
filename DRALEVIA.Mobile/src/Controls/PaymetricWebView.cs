/*
 * Exposes a web view's JavaScript evaluation to bindings. Whenever Source changes, the control
 * stores a delegate that wraps EvaluateJavaScriptAsync in EvaluateJsAsync.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public class PaymetricWebView : WebView
    {
        /// <summary>
        /// OneWayToSource pushes the delegate from the control to the bound property, so the
        /// binding context receives a callable function. A value the source sets is not copied back
        /// to the control.
        /// </summary>
        public static BindableProperty EvaluateJsAsyncProperty = BindableProperty.Create(nameof(EvaluateJsAsync), typeof(Func<string, Task<string>>), typeof(PaymetricWebView), null, BindingMode.OneWayToSource);

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName: propertyName);

            if (propertyName == "Source")
            {
                // Until Source is first set this property stays null, so callers must wait for a
                // source before evaluating script. Each later Source change replaces the delegate
                // with a new one.
                EvaluateJsAsync = async (exp) => await base.EvaluateJavaScriptAsync(exp);
            }
        }

        public Func<string, Task<string>> EvaluateJsAsync
        {
            get { return (Func<string, Task<string>>)GetValue(EvaluateJsAsyncProperty); }
            set { SetValue(EvaluateJsAsyncProperty, value); }
        }
    }
}
