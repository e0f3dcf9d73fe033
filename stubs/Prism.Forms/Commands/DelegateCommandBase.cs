// Stand-in for Prism's DelegateCommandBase: ICommand over the derived command's Execute/CanExecute, with property observation.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        protected abstract void Execute(object parameter);

        protected abstract bool CanExecute(object parameter);

        void ICommand.Execute(object parameter) => Execute(parameter);

        bool ICommand.CanExecute(object parameter) => CanExecute(parameter);

        /// <summary>
        /// Raises CanExecuteChanged whenever a property on the path of the expression
        /// (() => A or () => A.B.C) changes; the path is followed again after each change.
        /// </summary>
        protected internal void ObservesPropertyInternal<T>(Expression<Func<T>> propertyExpression)
        {
            // Observing the same expression twice is allowed here, where Prism throws an
            // ArgumentException.
            var members = new List<MemberInfo>();
            var expression = propertyExpression.Body;
            while (expression is MemberExpression member)
            {
                members.Insert(0, member.Member);
                expression = member.Expression;
            }
            if (members.Count == 0 || !(expression is ConstantExpression constant))
                throw new NotSupportedException($"Only property paths such as () => Property can be observed, not {propertyExpression}.");
            var root = constant.Value;

            var detach = new List<Action>();
            void Attach()
            {
                detach.ForEach(d => d());
                detach.Clear();
                var owner = root;
                foreach (var m in members)
                {
                    if (owner == null)
                        break;
                    if (owner is INotifyPropertyChanged notifying)
                    {
                        var name = m.Name;
                        PropertyChangedEventHandler handler = (s, e) =>
                        {
                            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                            {
                                Attach();
                                // Raised on whichever thread changed the property; the real class
                                // posts CanExecuteChanged to the synchronization context it was
                                // created on.
                                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
                            }
                        };
                        notifying.PropertyChanged += handler;
                        detach.Add(() => notifying.PropertyChanged -= handler);
                    }
                    owner = m is PropertyInfo p ? p.GetValue(owner) : ((FieldInfo)m).GetValue(owner);
                }
            }

            Attach();
        }
    }
}
