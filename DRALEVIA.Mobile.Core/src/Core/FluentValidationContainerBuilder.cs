/*
 * Finds every public concrete IValidator type in loaded assemblies named with the "DRALEVIA."
 * prefix and registers each in the container as the implementation of its closed IValidator<T>.
 */
using System;
using System.Linq;
using System.Reflection;
using FluentValidation;
using DRALEVIA.Mobile.Core.Unity;

namespace DRALEVIA.Mobile.Core
{
    public class FluentValidationContainerBuilder : IContainerBuilder
    {
        public void RegisterTypes(IContainerAdapter container)
        {
            var baseValidatorType = typeof(IValidator);

            // Same assembly prefix scan as profile registration; only public concrete validators
            // are taken.
            var validatorTypes = AppDomain.CurrentDomain
                .GetAssemblies()
                .Where(assembly => assembly.FullName.StartsWith("DRALEVIA."))
                .SelectMany(a => a.GetTypes()
                    .Where(type => baseValidatorType.IsAssignableFrom(type)
                        && !type.IsAbstract
                        && !type.IsGenericTypeDefinition
                        && type.IsPublic));

            // T comes from the first generic argument of the direct base class, e.g. a class
            // deriving from AbstractValidator<Foo> registers as IValidator<Foo>, so each
            // validator's base must be generic.
            foreach (var validatorType in validatorTypes)
            {
                // Implement IValidator<T> for registration.
                var t = typeof(IValidator<>).MakeGenericType(validatorType.BaseType.GetGenericArguments()[0]);

                container.RegisterType(t, validatorType);
            }
        }
    }
}
