// Stand-in for Acr.UserDialogs: loading dialogs that keep whether they are showing, and toasts kept in the order shown.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        bool IsShowing { get; }

        IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true);

        void Toast(string message, TimeSpan? dismissTimer = null);
    }

    public interface IProgressDialog
    {
        string Title { get; set; }

        bool IsShowing { get; }

        void Show();

        void Hide();
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new UserDialogsImpl();
    }

    public class UserDialogsImpl : IUserDialogs
    {
        private readonly ConcurrentQueue<ProgressDialog> dialogs = new ConcurrentQueue<ProgressDialog>();
        private readonly ConcurrentQueue<string> toasts = new ConcurrentQueue<string>();

        /// <summary>
        /// The messages of the toasts shown so far, oldest first.
        /// </summary>
        public IEnumerable<string> Toasts => toasts;

        public bool IsShowing => dialogs.Any(dialog => dialog.IsShowing);

        /// <summary>
        /// onCancel and cancelText are ignored and nothing is drawn, unlike Acr.UserDialogs, which
        /// displays a loading dialog.
        /// </summary>
        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true)
        {
            var dialog = new ProgressDialog { Title = title };
            dialogs.Enqueue(dialog);
            if (show)
            {
                dialog.Show();
            }
            return dialog;
        }

        /// <summary>
        /// Only queues the message and ignores dismissTimer; Acr.UserDialogs displays a toast.
        /// </summary>
        public void Toast(string message, TimeSpan? dismissTimer = null)
        {
            toasts.Enqueue(message);
        }

        private class ProgressDialog : IProgressDialog
        {
            public string Title { get; set; }

            public bool IsShowing { get; private set; }

            public void Show() => IsShowing = true;

            public void Hide() => IsShowing = false;
        }
    }
}
