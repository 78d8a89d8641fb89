/*
 * Builds the module's Unity container and its AutoMapper setup. Initialize either extends a
 * caller's container or creates a new one, then registers unit-of-work types, factories, features
 * and mappers in that order. It stores the result in a static field that every factory reads in
 * its constructor. It then loads AutoMapper profiles from the loaded assembly named by the
 * FeatureAssemblyName app setting, either into the static Mapper or into a new mapper registered
 * in the container. Initialize must therefore run before any factory is constructed.
 */
using AutoMapper;
using Unity;
using Unity.Injection;
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Interfaces.CashierSessions;
using Bralavia.Cage.Features.Interfaces.Movements;
using Bralavia.Cage.Features.Interfaces.Sessions;
using Bralavia.Cage.Features.Interfaces.Terminals;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Persistence.Repositories;

using Bralavia.Cage.Features.Sessions;
using Bralavia.Cage.Features.CashierSessions;
using Bralavia.Cage.Features.Movements;
using Bralavia.Cage.Features.Terminals;
using System.Collections.Generic;
using Bralavia.Cage.Features.Repositories.Dto;
using Bralavia.Cage.Domain.Sessions;
using Bralavia.Cage.Domain.CashierSession;
using Bralavia.Cage.Domain.Movements;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Cage.Features.Interfaces.Dto.Terminals;
using Bralavia.Cage.Features.Sessions.Mappers;
using Bralavia.Cage.Features.Interfaces.Dto.Movements;
using Bralavia.Cage.Features.Terminals.Mappers;
using Bralavia.Cage.Features.Movements.Mappers;
using System.Configuration;
using System.Linq;
using System.Diagnostics;
using System;
using System.Reflection;

namespace Bralavia.Cage.Factory
{
    using Base;

    public class Bootstrapper : Profile
    {

        /// <summary>
        /// Shared by all factories; null until Initialize runs, and each Initialize call replaces
        /// it.
        /// </summary>
        private static IUnityContainer container;

        public static IUnityContainer Container
        {
            get
            {
                return container;
            }
        }


        public static void Initialize(IUnityContainer _container = null, IMapper mapper = null)
        {
            Trace.TraceInformation("Initializing module...");
            // Assigned before the mapping step, because when a mapper is passed the new one is
            // registered into this field's container.
            container = InitializeContainer(_container);
            // Only whether mapper is null is read here; the passed instance itself is neither used
            // nor registered.
            MappingConfiguration(mapper);
        }

        private static IUnityContainer InitializeContainer(IUnityContainer _container)
        {
            return BuildUnityContainer(_container);
        }

        private static IUnityContainer BuildUnityContainer(IUnityContainer _container)
        {
            IUnityContainer container;
            // A supplied container gets the module registrations added to it and is returned as
            // is, so the caller and the factories share one container.
            if (_container != null)
            {
                Trace.TraceInformation("Is there a container to update with the module registers");
                container = _container;
            }
            else
            {
                Trace.TraceInformation("Creating a new module container");
                container = new UnityContainer();
            }

            Trace.TraceInformation("Registering generic types");
            RegisterTypes(container);

            Trace.TraceInformation("Registering factories");
            RegisterFactory(container);

            Trace.TraceInformation("Registering features");
            RegisterFeature(container);
            
            Trace.TraceInformation("Registering mappers");
            RegisterFeatureMapping(container);
            
            return container;
        }

        private static void RegisterTypes(IUnityContainer container)
        {
            // Registered without a lifetime manager, so Unity creates a new unit of work on each
            // resolve.
            container.RegisterType<IEFUnitOfWork, UnitOfWork>();
            container.RegisterType<IWGDBUnitOfWork, WGDBUnitOfWork>();
        }

        private static void RegisterFeature(IUnityContainer container)
        {
            container.RegisterType<IOpenSessionFeature, OpenSessionFeature>();
            container.RegisterType<IOpenCashierSessionFeature, OpenCashierSessionFeature>();
            container.RegisterType<ICloseSessionFeature, CloseSessionFeature>();
            // Factories resolve CloseSessionFeature as its concrete class, so this registration
            // governs how it is built: its constructor must take exactly these four parameters in
            // this order, and only the session mapping is resolved by name.
            container.RegisterType<CloseSessionFeature>(new InjectionConstructor(typeof(IWGDBUnitOfWork), typeof(IDomainFactory), new ResolvedParameter<IFeatureInputMapping<Session, SessionModelDto>>(nameof(CloseSessionMapper)), typeof(IFeatureInputMapping<Movement, MovementModelDto>)));
            container.RegisterType<IReOpenSessionFeature, ReOpenSessionFeature>();
            container.RegisterType<IGetLastSessionFeature, GetLastSessionFeature>();
            container.RegisterType<IGetSessionListFeature, GetSessionListFeature>();
            container.RegisterType<IGetTerminalListFeature, GetTerminalListFeature>();
            container.RegisterType<IAddMovementFeature, AddMovementFeature>();
            container.RegisterType<IGetMovementListFeature, GetMovementListFeature>();
            container.RegisterType<IGetMovementLastFeature, GetMovementLastFeature>();
            container.RegisterType<ICloseCashierSessionFeature, CloseCashierSessionFeature>();
        }

        private static void RegisterFeatureMapping(IUnityContainer container)
        {
            // Each mapper is registered under its closed generic mapping interface, so features
            // receive it by asking for that exact input and output type pair. The close-session
            // mapper shares its pair with the open-session one, so it is named, and the
            // close-session feature asks for it by that name.
            container.RegisterType<IFeatureOutputMapping<SessionModelDto, SessionOutputDto>, GetLastSessionMapper>();
            // List mappers use IEnumerable on both sides, so they are registrations separate from
            // the single-item mappers of the same DTOs.
            container.RegisterType<IFeatureOutputMapping<IEnumerable<SessionModelDto>, IEnumerable<SessionOutputDto>>, GetSessionListMapper>();
            container.RegisterType<IFeatureOutputMapping<IEnumerable<TerminalModelDto>, IEnumerable<TerminalOutputDto>>, GetTerminalListMapper>();
            container.RegisterType<IFeatureInputMapping<Session, SessionModelDto>, OpenSessionMapper>();
            container.RegisterType<IFeatureInputMapping<CashierSession, CashierSessionModelDto>, OpenCashierSessionMapper>();
            // The name keeps this registration apart from the unnamed one above, which stays the
            // default for that interface.
            container.RegisterType<IFeatureInputMapping<Session, SessionModelDto>, CloseSessionMapper>(nameof(CloseSessionMapper));
            container.RegisterType<IFeatureInputMapping<Movement, MovementModelDto>, AddMovementMapper>();
            container.RegisterType<IFeatureOutputMapping<IEnumerable<MovementModelDto>, IEnumerable<MovementOutputDto>>, GetMovementListMapper>();
            container.RegisterType<IFeatureOutputMapping<MovementModelDto, MovementOutputDto>, GetMovementLastMapper>();
        }

        private static void RegisterFactory(IUnityContainer container)
        {
            // Each of these factories reads Bootstrapper.Container in its constructor rather than
            // taking it by injection.
            container.RegisterType<Sessions.ISessionFactory, Sessions.SessionFactory>();
            container.RegisterType<CashierSessions.ICashierSessionFactory, CashierSessions.CashierSessionFactory>();
            container.RegisterType<Movements.IMovementFactory, Movements.MovementFactory>();
            container.RegisterType<Terminals.ITerminalFactory, Terminals.TerminalFactory>();
            container.RegisterType<IDomainFactory, DomainFactory>();
        }

        private static void MappingConfiguration(IMapper mapper)
        {
            // Runs before either branch, so a missing FeatureAssemblyName setting throws whichever
            // path is taken.
            Assembly assembly = GetAssemblyByName();
            // With no mapper supplied, the profiles go into the static Mapper instance. Otherwise
            // a separate configuration is built from the same assembly and its mapper is registered
            // in the container.
            if (mapper == null)
            {
                // Mapper.Initialize configures AutoMapper's static instance, which is shared by
                // the whole process.
                Mapper.Initialize(cfg =>
                {
                    Trace.TraceInformation("Adding automapper profiles from Feature layer");
                    // AddProfiles scans the assembly for Profile subclasses and adds each one.
                    cfg.AddProfiles(assembly);
                });
            }
            else
            {
                var config = new MapperConfiguration(cfg =>
                {
                    Trace.TraceInformation("Adding automapper profiles from Feature layer");
                    cfg.AddProfiles(assembly);
                });

                // Registers the new mapper as IMapper in the static container, which Initialize
                // has already assigned.
                container.RegisterInstance(config.CreateMapper());
            }
        }

        private static Assembly GetAssemblyByName()
        {
            // Read from the appSettings section of the application's config file.
            string featureAssemblyName = ConfigurationManager.AppSettings["FeatureAssemblyName"];

            // An empty value is rejected the same way as a missing key.
            if (String.IsNullOrEmpty(featureAssemblyName))
            {
                throw new Exception($"The configuration AppSetting FeatureAssemblyName must be informed. " +
                                    $"Add <add key=\"FeatureAssemblyName\" value=\"feature_assembly_name\" /> in the <appSettings> section in the config file");
            }

            Trace.WriteLine($"Feature assembly name: {featureAssemblyName}");

            // Only assemblies already loaded into the current AppDomain are searched; no match
            // gives null, and two loaded assemblies with the same name make SingleOrDefault throw.
            return AppDomain.CurrentDomain.GetAssemblies()
                    .SingleOrDefault(assembly => assembly.GetName().Name == featureAssemblyName);
        }

    }
}
