/*
 * Tests how Bootstrapper starts the module: it fills a host container passed in,
 * CageMapperConfiguration configures the static Mapper alone, a mapper handed to Initialize
 * resolves from the container with the session maps, and a missing FeatureAssemblyName app setting
 * fails with a message naming it.
 */
using System;
using System.Configuration;
using AutoMapper;
using Bralavia.Cage.Factory;
using Bralavia.Cage.Domain.Sessions;
using Bralavia.Cage.Factory.Sessions;
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Cage.Features.Mapping;
using Bralavia.Cage.Features.Repositories.Dto;
using Bralavia.Cage.Features.Sessions.Mappers;
using Unity;
using Xunit;

namespace Bralavia.Cage.Tests
{
    public class StartTests
    {
        [Fact]
        public void InitializeAddsItsRegistrationsToTheHostContainer()
        {
            var host = new UnityContainer();

            // Start rebuilds cage.db, which is why the list below is expected to be empty.
            Module.Start(host);

            Assert.Same(host, Bootstrapper.Container);
            Assert.True(host.IsRegistered<ISessionFactory>());
            Assert.IsType<OpenSessionMapper>(host.Resolve<IFeatureInputMapping<Session, SessionModelDto>>());
            using (var feature = host.Resolve<ISessionFactory>().CreateListSession())
            {
                // Executing the list feature runs against the just-created schema, so no sessions
                // exist yet.
                Assert.Empty(feature.Execute().Dto);
            }
        }

        [Fact]
        public void ConfigureSetsUpTheMapperOnItsOwn()
        {
            // Reset first so only Configure, not leftovers from another test, provides the maps.
            Mapper.Reset();

            CageMapperConfiguration.Configure();

            // Id 3, Name "Morning" and CloseUserId 9 are expected to arrive unchanged in the
            // output.
            SessionOutputDto output = Mapper.Map<SessionOutputDto>(new SessionModelDto { Id = 3, Name = "Morning", CloseUserId = 9 });
            Assert.Equal(3, output.Id);
            Assert.Equal("Morning", output.Name);
            Assert.Equal(9, output.CloseUserId);
        }

        [Fact]
        public void InitializeWithAMapperRegistersTheMapperItConfigures()
        {
            // The configuration given here has no maps, so the successful Name mapping below must
            // come from what Initialize adds.
            Bootstrapper.Initialize(null, new MapperConfiguration(cfg => { }).CreateMapper());

            SessionOutputDto output = Bootstrapper.Container.Resolve<IMapper>().Map<SessionOutputDto>(new SessionModelDto { Id = 3, Name = "Morning" });
            Assert.Equal("Morning", output.Name);
        }

        [Fact]
        public void InitializeWithoutFeatureAssemblyNameThrowsNamingIt()
        {
            // Edits the test host's config file on disk; RefreshSection makes ConfigurationManager
            // read the changed file instead of its cached section.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string name = config.AppSettings.Settings["FeatureAssemblyName"].Value;
            config.AppSettings.Settings.Remove("FeatureAssemblyName");
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");
            try
            {
                Mapper.Reset();
                // xUnit's Assert.Throws needs the exact type Exception, so a subclass would fail
                // the test.
                Exception error = Assert.Throws<Exception>(() => Bootstrapper.Initialize());
                Assert.Contains("FeatureAssemblyName", error.Message);
            }
            finally
            {
                // Restored in finally so later tests still find the setting even if the assertions
                // fail.
                config.AppSettings.Settings.Add("FeatureAssemblyName", name);
                config.Save();
                ConfigurationManager.RefreshSection("appSettings");
            }
        }
    }
}
