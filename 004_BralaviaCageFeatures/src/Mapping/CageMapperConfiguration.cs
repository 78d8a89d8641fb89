/*
 * Configures AutoMapper's static Mapper with all feature profiles. It must run before
 * DomainFactory, any mapper or any feature here calls Mapper.Map.
 */
namespace Bralavia.Cage.Features.Mapping
{
    using AutoMapper;
    using Mapping;
    using NLog;

    public static class CageMapperConfiguration
    {
        public static void Configure()
        {
            Logger log = LogManager.GetCurrentClassLogger();
            log.Debug("Configure Mapping Profiles");

            // Mapper.Initialize replaces any earlier static configuration, so every profile is
            // registered in this one call.
            Mapper.Initialize(cfg =>
            {
                cfg.AddProfile(new RepositoryToFeaturesMapperProfile());
                cfg.AddProfile(new DomainToRepositoryMapperProfile());
                cfg.AddProfile(new DomainToFeaturesMapperProfile());
                cfg.AddProfile(new RepositoryToDomainMapperProfile());
                cfg.AddProfile(new RepositoryToDomainMapperProfile());
                cfg.AddProfile(new FeatureToDomainMapperProfile());
            });
        }
    }
}
