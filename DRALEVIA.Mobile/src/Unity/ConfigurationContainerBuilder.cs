using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Primitives;
using DRALEVIA.Mobile.Core.Unity;
using DRALEVIA.Mobile.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Unity
{
    /// <summary>
    ///     Represents container builder which loads the required services for configuration.
    /// </summary>
    public class ConfigurationContainerBuilder : IContainerBuilder
    {
        /// <summary>
        ///     Perform type registration.
        /// </summary>
        /// <param name="container">The container adapter instance.</param>
        public void RegisterTypes(IContainerAdapter container)
        {
            var builder = new ConfigurationBuilder();
            // Both files are required, so Build throws if either resource is missing. Keys in the
            // platform file override the same keys in config.json.
            builder.AddJsonFile(new Utilities.ResourceFileProvider(), "config.json", false, false);
            // The whole name is lowercased, so "iOS" loads "platform.ios.json".
            builder.AddJsonFile(new Utilities.ResourceFileProvider(), $"platform.{Device.RuntimePlatform}.json".ToLowerInvariant(), false, false);

            var config = builder.Build();
            var settings = config.Get<Configuration>();
            // One settings object is bound here and shared for the app's lifetime.
            container.RegisterInstance(settings, LifetimeManagerType.Singleton);
        }
    }
}
