/*
 * Checks that every view the navigation builder registers can be built and ends up bound to a
 * matching view model. A DispatchProxy implementing the container adapter records each
 * registration call. Each recorded view is then resolved from the app's Unity container by name,
 * or created with its constructor when it was registered another way. Mismatches and exceptions
 * are collected, so one run reports every failing view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Unity;
using DRALEVIA.Mobile.Unity;
using Unity;
using Xamarin.Forms;
using Xunit;

namespace DRALEVIA.Tests
{
    [Collection("App")]
    public class PagesTests
    {
        private readonly AppFixture app;

        public PagesTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>Records what NavigationContainerBuilder registers: (method, view, view model).</summary>
        public class Recorder : DispatchProxy
        {
            public List<(string Method, Type View, Type ViewModel)> Calls { get; } = new List<(string, Type, Type)>();

            /// <summary>
            /// Every call on the adapter lands here. Generic arguments are read as view, then view
            /// model, and a non-generic call records null for both.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                var types = method.IsGenericMethod ? method.GetGenericArguments() : Type.EmptyTypes;
                Calls.Add((method.Name, types.FirstOrDefault(), types.Skip(1).FirstOrDefault()));
                return null;
            }
        }

        [Fact]
        public async Task Every_registered_page_and_widget_is_created_through_the_container_with_its_view_model()
        {
            await app.Navigate("/LoginPage");
            await app.On<DRALEVIA.Mobile.ViewModels.LoginViewModel>("LoginPage");
            // Create takes the interface first and the proxy class second. The object it returns
            // is a Recorder, which is why it is cast through object below.
            var adapter = DispatchProxy.Create<IContainerAdapter, Recorder>();
            new NavigationContainerBuilder().RegisterTypes(adapter);
            var calls = ((Recorder)(object)adapter).Calls;
            var container = (IUnityContainer)app.App.Container.Resolve(typeof(IUnityContainer));

            var failures = new List<string>();
            // Calls without a view type, and NavigationPage, are skipped. Distinct drops repeats
            // of the same method, view and view model.
            foreach (var (method, view, viewModel) in calls.Where(c => c.View != null && c.View != typeof(NavigationPage)).Distinct())
            {
                await app.Ui(() =>
                {
                    try
                    {
                        // Navigation registrations are resolved by view name, as Prism navigation
                        // resolves them; other registrations are constructed directly.
                        var element = method == "RegisterTypeForNavigation"
                            ? (BindableObject)container.Resolve(typeof(object), view.Name)
                            : (BindableObject)Activator.CreateInstance(view);
                        // Navigation binds a page's view model unless the page turns that off.
                        if (Prism.Mvvm.ViewModelLocator.GetAutowireViewModel(element) == null)
                            Prism.Mvvm.ViewModelLocator.SetAutowireViewModel(element, true);
                        var context = element.BindingContext;
                        // With a registered view model, the context must be that type or derive
                        // from it. Without one, only a type whose name ends in ViewModel is
                        // accepted.
                        if (context == null || (viewModel != null ? context.GetType() != viewModel && !viewModel.IsInstanceOfType(context) : !context.GetType().Name.EndsWith("ViewModel")))
                            failures.Add($"{view.Name}: bound to {context?.GetType().Name ?? "nothing"}");
                    }
                    catch (Exception e)
                    {
                        failures.Add($"{view.Name}: {e.GetBaseException().GetType().Name} {e.GetBaseException().Message}");
                    }
                });
            }

            // Requiring more than 40 navigation registrations keeps the test from passing when the
            // recorder captures nothing and the loop runs empty.
            Assert.True(calls.Count(c => c.Method == "RegisterTypeForNavigation") > 40);
            Assert.Empty(failures);
        }
    }
}
