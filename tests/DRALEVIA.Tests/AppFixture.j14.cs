using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Common.Dialogs;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DRALEVIA.Tests
{
    public static class AppFixtureJ14
    {
        /// <summary>Waits for the app's own dialog (a popup) on screen; returns it with its title and its text.</summary>
        public static async Task<(BaseDialogPage Dialog, string Title, string Text)> Dialog(this AppFixture app, int seconds = 30)
        {
            BaseDialogPage dialog = null;
            await app.WaitFor(() => (dialog = PopupNavigation.Instance.PopupStack.LastOrDefault() as BaseDialogPage) != null, "a dialog", seconds);
            return await Device.InvokeOnMainThreadAsync(() =>
            {
                var actions = ((IElementController)dialog.ActionsPlaceHolder).Descendants();
                var labels = ((IElementController)dialog).Descendants().OfType<Label>().Where(l => !actions.Contains(l)).ToList();
                var text = labels.Skip(1).Where(l => l.IsVisible && !string.IsNullOrEmpty(l.Text)).Select(l => l.Text);
                return (dialog, labels[0].Text, string.Join("\n", text.Concat(dialog.Items?.Select(i => i.ToString()) ?? Enumerable.Empty<string>())));
            });
        }

        /// <summary>Taps the dialog's button (close or yes), or with accept false its "no".</summary>
        public static async Task AnswerDialog(this AppFixture app, BaseDialogPage dialog, bool accept = true)
        {
            await app.Ui(() => Answer(dialog, accept));
            await app.WaitFor(() => !PopupNavigation.Instance.PopupStack.Contains(dialog), "the dialog to close");
        }

        private static void Answer(BaseDialogPage dialog, bool accept)
        {
            var actions = new[] { (Element)dialog.ActionsPlaceHolder }.Concat(((IElementController)dialog.ActionsPlaceHolder).Descendants()).OfType<View>();
            if (accept)
                actions.OfType<Button>().First().SendClicked();
            else
            {
                var no = actions.First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
                no.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(no);
            }
        }
    }
}
