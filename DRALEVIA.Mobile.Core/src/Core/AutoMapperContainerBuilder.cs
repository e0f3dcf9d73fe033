/*
 * Registers AutoMapper with the container. A single application-wide MapperConfiguration is built
 * from every Profile the container can resolve, and it also serves as IConfigurationProvider. Each
 * IMapper is created from that shared configuration.
 */
using AutoMapper;
using DRALEVIA.Mobile.Core.Unity;

namespace DRALEVIA.Mobile.Core
{
    public class AutoMapperContainerBuilder : IContainerBuilder
    {
        public void RegisterTypes(IContainerAdapter container)
        {
            container.RegisterType<MapperConfiguration>(LifetimeManagerType.PerApplication, c => {
                return new MapperConfiguration(configuration => {
                    // AutoMapper then builds resolvers and converters through the container, so
                    // they can take injected dependencies.
                    configuration.ConstructServicesUsing(type => container.Resolve(type));

                    var profiles = c.ResolveAll<Profile>();
                    foreach (var profile in profiles)
                    {
                        configuration.AddProfile(profile);
                    }
                });
            });
            container.RegisterType<IConfigurationProvider>(LifetimeManagerType.PerApplication, c => {
                return c.Resolve<MapperConfiguration>();
            });
            container.RegisterType<IMapper>(c => {
                return c.Resolve<MapperConfiguration>().CreateMapper();
            });
        }

    }
}
