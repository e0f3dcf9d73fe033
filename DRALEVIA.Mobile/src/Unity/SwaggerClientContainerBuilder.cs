/*
 * Maps the generated REST client interfaces from DRALEVIA.Services.Client.Api to their
 * implementations in the container adapter. All seventeen mappings use
 * RegisterTypeWithDefaultConstructor with LifetimeManagerType.Transient. The data services in
 * ServiceContainerBuilder use RegisterType instead. The builder holds no state, and the calls are
 * independent of each other.
 */
using DRALEVIA.Mobile.Core.Unity;
using DRALEVIA.Services.Client.Api;

namespace DRALEVIA.Mobile.Unity
{
    /// <summary>
    /// Interface implementation for swagger client container builder 
    /// </summary>
    public class SwaggerClientContainerBuilder : IContainerBuilder
    {
        /// <summary>
        /// Registers the swagger client api instances in the Unity container
        /// </summary>
        /// <param name="container">Interface implementation to register object life time managers and instance references</param>
        public void RegisterTypes(IContainerAdapter container)
        {
            // The name RegisterTypeWithDefaultConstructor points the adapter at each client's
            // parameterless constructor rather than at constructor injection. Transient is passed
            // for every API client here.
            container.RegisterTypeWithDefaultConstructor<ILoginApi, LoginApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IBillingApi, BillingApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<ICustomerAccountApi, CustomerAccountApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IProfileAndSettingsApi, ProfileAndSettingsApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IAddressApi, AddressApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IConfigurationApi, ConfigurationApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IPlanApi, PlanApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IPaymentApi, PaymentApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IPaymentMethodsApi, PaymentMethodsApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<ICustomerApi, CustomerApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<ISitecoreApi, SitecoreApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<ITokenizerApi, TokenizerApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IConsumptionApi, ConsumptionApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IUserApi, UserApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IRewardsApi, RewardsApi>(LifetimeManagerType.Transient);
            container.RegisterTypeWithDefaultConstructor<IBankSearchApi, BankSearchApi>(LifetimeManagerType.Transient);
            // A new generated API client would follow the same pattern: its interface, its class,
            // Transient and the default-constructor registration.
            container.RegisterTypeWithDefaultConstructor<IEnrollmentApi, EnrollmentApi>(LifetimeManagerType.Transient);
        }
    }
}
