using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.AppCenter.Crashes;
using Prism.Commands;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels.Events
{
    /// <summary>
    /// Prism command whose execute delegate never throws to the caller; any exception is sent to
    /// AppCenter Crashes tagged with the platform and ErrorPolicy Continue.
    /// </summary>
    public class CustomDelegateCommand : DelegateCommandBase
    {
        private readonly Action _executeMethod;

        private Func<bool> _canExecuteMethod;

        public CustomDelegateCommand(Action executeMethod)
            : this(executeMethod, () => true)
        {
        }

        public CustomDelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            // Either delegate being null throws, but the exception always names executeMethod.
            if (executeMethod == null || canExecuteMethod == null)
                throw new ArgumentNullException(nameof(executeMethod));

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        public void Execute()
        {
            // Exceptions from the delegate are swallowed after tracking, so the command stays
            // usable and the UI thread is not torn down.
            try
            {
                _executeMethod.Invoke();
            }
            catch (Exception ex)
            {               
                Crashes.TrackError(ex,
                  new Dictionary<string, string>
                  {
                      {nameof(Device.OS),  Device.RuntimePlatform},
                      {nameof(ErrorPolicy),  ErrorPolicy.Continue.ToString()},
                  });
            }
        }

        public bool CanExecute()
        {
            return _canExecuteMethod();
        }

        /// <summary>
        /// Prism's entry point; the inner Execute already catches, so this catch only sees failures
        /// from tracking itself.
        /// </summary>
        protected override void Execute(object parameter)
        {
            try
            {
                Execute();
            }
            catch (Exception ex)
            {               
                Crashes.TrackError(ex,
                    new Dictionary<string, string>
                    {
                        {nameof(Device.OS),  Device.RuntimePlatform},
                        {nameof(ErrorPolicy),  ErrorPolicy.Continue.ToString()},
                    });
            }
        }

        protected override bool CanExecute(object parameter)
        {
            return CanExecute();
        }

        /// <summary>
        /// Observes a property that implements INotifyPropertyChanged, and automatically calls DelegateCommandBase.RaiseCanExecuteChanged on property changed notifications.
        /// </summary>
        /// <typeparam name="T">The type of the property that is being observed.</typeparam>
        /// <param name="propertyExpression">The property expression. Example: ObservesProperty(() => PropertyName).</param>
        public CustomDelegateCommand ObservesProperty<T>(Expression<Func<T>> propertyExpression)
        {
            ObservesPropertyInternal(propertyExpression);
            return this;
        }

        /// <summary>
        /// Observes a property that is used to determine if this command can execute, and if it implements INotifyPropertyChanged it will automatically call DelegateCommandBase.RaiseCanExecuteChanged on property changed notifications.
        /// </summary>
        /// <param name="canExecuteExpression">The property expression. Example ObservesCanExecute(() => PropertyName).</param>
        public CustomDelegateCommand ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
        {
            // Replaces whatever predicate the constructor was given; the compiled expression
            // becomes the only CanExecute test.
            _canExecuteMethod = canExecuteExpression.Compile();
            ObservesPropertyInternal(canExecuteExpression);
            return this;
        }
    }

    /// <summary>
    /// Parameterised variant with the same catch-and-track behaviour as the non-generic command.
    /// </summary>
    public class CustomDelegateCommand<T> : DelegateCommandBase
    {
        private readonly Action<T> _executeMethod;
        private Func<T, bool> _canExecuteMethod;

        public CustomDelegateCommand(Action<T> executeMethod)
           : this(executeMethod, o => true)
        {
        }

        public CustomDelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            if (executeMethod == null || canExecuteMethod == null)
                throw new ArgumentNullException(nameof(executeMethod));

            TypeInfo genericTypeInfo = typeof(T).GetTypeInfo();

            // Only reference types or Nullable<> structs are allowed, so a null command parameter
            // can always be cast to T.
            if (genericTypeInfo.IsValueType)
            {
                // Plain value types such as int throw InvalidCastException here, at construction
                // rather than at first use.
                if (!genericTypeInfo.IsGenericType || !typeof(Nullable<>).GetTypeInfo().IsAssignableFrom(genericTypeInfo.GetGenericTypeDefinition().GetTypeInfo()))
                    throw new InvalidCastException("genericTypeInfo");
            }

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        public void Execute(T parameter)
        {
            try
            {
                _executeMethod.Invoke(parameter);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex,
                  new Dictionary<string, string>
                  {
                      {nameof(Device.OS),  Device.RuntimePlatform},
                      {nameof(ErrorPolicy),  ErrorPolicy.Continue.ToString()},
                  });
            }
        }

        public bool CanExecute(T parameter)
        {
            return _canExecuteMethod(parameter);
        }

        protected override void Execute(object parameter)
        {
            try
            {
                // A parameter of the wrong type throws InvalidCastException inside the try, so it
                // is tracked instead of crashing.
                Execute((T)parameter);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex,
                    new Dictionary<string, string>
                    {
                            {nameof(Device.OS),  Device.RuntimePlatform},
                            {nameof(ErrorPolicy),  ErrorPolicy.Continue.ToString()},
                    });
            }
        }

        protected override bool CanExecute(object parameter)
        {
            // No catch here: a parameter of the wrong type throws out of CanExecute.
            return CanExecute((T)parameter);
        }

        /// <summary>
        /// Observes a property that implements INotifyPropertyChanged, and automatically calls DelegateCommandBase.RaiseCanExecuteChanged on property changed notifications.
        /// </summary>
        /// <typeparam name="TType">The type of the property that is being observed.</typeparam>
        /// <param name="propertyExpression">The property expression. Example: ObservesProperty(() => PropertyName).</param>
        public CustomDelegateCommand<T> ObservesProperty<TType>(Expression<Func<TType>> propertyExpression)
        {
            ObservesPropertyInternal(propertyExpression);
            return this;
        }

        /// <summary>
        /// Observes a property that is used to determine if this command can execute, and if it implements INotifyPropertyChanged it will automatically call DelegateCommandBase.RaiseCanExecuteChanged on property changed notifications.
        /// </summary>
        /// <param name="canExecuteExpression">The property expression. Example ObservesCanExecute(() => PropertyName).</param>
        public CustomDelegateCommand<T> ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
        {
            // Wraps the parameterless body in a one-argument lambda whose parameter is ignored, so
            // the command parameter plays no part in CanExecute.
            Expression<Func<T, bool>> lambdaExpression = Expression.Lambda<Func<T, bool>>(canExecuteExpression.Body, Expression.Parameter(typeof(T), "o"));
            _canExecuteMethod = lambdaExpression.Compile();
            ObservesPropertyInternal(canExecuteExpression);
            return this;
        }
    }
}
