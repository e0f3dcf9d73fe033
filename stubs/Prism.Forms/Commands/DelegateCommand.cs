// Stand-in for Prism's DelegateCommand: a parameterless command over an execute and an optional can-execute delegate.
using System;

namespace Prism.Commands
{
    /// <summary>
    /// Unlike Prism, offers no ObservesProperty, ObservesCanExecute or RaiseCanExecuteChanged.
    /// </summary>
    public class DelegateCommand : DelegateCommandBase
    {
        private readonly Action executeMethod;
        private readonly Func<bool> canExecuteMethod;

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod = null)
        {
            this.executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            this.canExecuteMethod = canExecuteMethod ?? (() => true);
        }

        public void Execute() => executeMethod();

        public bool CanExecute() => canExecuteMethod();

        protected override void Execute(object parameter) => Execute();

        protected override bool CanExecute(object parameter) => CanExecute();
    }
}
