/*
 * Integration tests that drive each feature through factories resolved from the Unity container
 * returned by Module.Start. Results are read back through the list features or through a
 * repository. The helpers Open, Sessions and Movements each wrap one feature and dispose it
 * straight after use. The tests assume they start from empty tables, because they expect single
 * rows and ids of 1 and 2.
 */
using System;
using System.Linq;
using Bralavia.Cage.Factory.CashierSessions;
using Bralavia.Cage.Factory.Movements;
using Bralavia.Cage.Factory.Sessions;
using Bralavia.Cage.Factory.Terminals;
using Bralavia.Cage.Features.Interfaces.Dto.Movements;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Cage.Features.Interfaces.Dto.Terminals;
using Bralavia.Cage.Features.Repositories;
using Unity;
using Xunit;

namespace Bralavia.Cage.Tests
{
    /// <summary>
    /// Each feature through the factories that the host takes from Bootstrapper.Container.
    /// </summary>
    public class FeatureTests
    {
        private readonly ISessionFactory sessions;
        private readonly IMovementFactory movements;
        private readonly IUnityContainer container;

        /// <summary>
        /// xUnit runs this constructor before every test, so each test gets its own container. The
        /// Assert.Single and id 1 checks depend on the tables being empty at that point.
        /// </summary>
        public FeatureTests()
        {
            container = Module.Start();
            sessions = container.Resolve<ISessionFactory>();
            movements = container.Resolve<IMovementFactory>();
        }

        private void Open(string name, int userId)
        {
            using (var feature = sessions.CreateOpenSession())
            {
                feature.Execute(new SessionInputDto { Name = name, UserId = userId });
            }
        }

        private SessionOutputDto[] Sessions()
        {
            using (var feature = sessions.CreateListSession())
            {
                // ToArray materializes the sequence inside the using block, before the feature is
                // disposed.
                return feature.Execute().Dto.ToArray();
            }
        }

        private MovementOutputDto[] Movements()
        {
            using (var feature = movements.CreateListMovement())
            {
                return feature.Execute().Dto.ToArray();
            }
        }

        [Fact]
        public void OpenSessionStoresTheSessionAndItsOpeningMovement()
        {
            Open("Morning", 4);

            SessionOutputDto session = Assert.Single(Sessions());
            Assert.Equal("Morning", session.Name);
            Assert.Equal(4, session.UserId);
            Assert.NotNull(session.OpeningDate);
            Assert.Null(session.ClosingDate);
            MovementOutputDto movement = Assert.Single(Movements());
            // Opening adds exactly one movement: Type 0, carrying the new session's Id.
            Assert.Equal(0, movement.Type);
            Assert.Equal(session.Id, movement.CageSessionId);
        }

        [Fact]
        public void CloseSessionSetsCloseUserAndDateAndAddsAMovement()
        {
            Open("Morning", 4);

            using (var feature = sessions.CreateCloseSession())
            {
                // Only session 1 exists, so closing session 5 must throw. A second feature
                // instance then performs the valid close.
                Assert.ThrowsAny<Exception>(() => feature.Execute(5, 9));
            }
            using (var feature = sessions.CreateCloseSession())
            {
                feature.Execute(1, 9);
            }

            SessionOutputDto session = Assert.Single(Sessions());
            Assert.Equal(9, session.CloseUserId);
            Assert.NotNull(session.ClosingDate);
            // There are now two movements, the opening one and the one added by the close, and
            // both point at session 1.
            Assert.Equal(new long?[] { 1, 1 }, Movements().Select(m => m.CageSessionId));
        }

        [Fact]
        public void ReOpenSessionClearsCloseUserAndDate()
        {
            Open("Morning", 4);
            using (var feature = sessions.CreateCloseSession())
            {
                feature.Execute(1, 9);
            }

            using (var feature = sessions.CreateReOpenSession())
            {
                feature.Execute(1);
            }

            SessionOutputDto session = Assert.Single(Sessions());
            Assert.Null(session.CloseUserId);
            Assert.Null(session.ClosingDate);
            Assert.Equal("Morning", session.Name);
        }

        [Fact]
        public void LastSessionIsTheNewest()
        {
            // Evening is opened second, so the last session must be Evening with user 5.
            Open("Morning", 4);
            Open("Evening", 5);

            using (var feature = sessions.CreateLastSession())
            {
                SessionOutputDto last = feature.Execute().Dto;
                Assert.Equal("Evening", last.Name);
                Assert.Equal(5, last.UserId);
            }
        }

        [Fact]
        public void TerminalsAreListedThroughEntityFramework()
        {
            // Terminals are inserted with raw SQL because none of the features adds them. The
            // assertions expect ids 1 and 2 in insertion order.
            Module.Sql("INSERT INTO CASHIER_TERMINALS (CT_NAME) VALUES ('Cage 1'), ('Cage 2')");

            using (var feature = container.Resolve<ITerminalFactory>().CreateTerminalList())
            {
                TerminalOutputDto[] terminals = feature.Execute().Dto.ToArray();
                Assert.Equal(new[] { "Cage 1", "Cage 2" }, terminals.Select(t => t.Name));
                Assert.Equal(new long[] { 1, 2 }, terminals.Select(t => t.Id));
            }
        }

        [Fact]
        public void AddMovementStoresItsSessionAndType()
        {
            using (var feature = movements.CreateAddMovement())
            {
                // No session 3 is opened in this test. The stored movement must still carry
                // CageSessionId 3, plus a MovementDate that the feature filled in even though the
                // input left it unset.
                feature.Execute(new MovementInputDto { CageSessionId = 3, Type = 4 });
            }

            MovementOutputDto movement = Assert.Single(Movements());
            Assert.Equal(3, movement.CageSessionId);
            Assert.Equal(4, movement.Type);
            Assert.NotEqual(default, movement.MovementDate);
        }

        [Fact]
        public void LastMovementIsTheNewestWithAnyNumberOfTerminals()
        {
            Open("Morning", 4);
            using (var feature = movements.CreateAddMovement())
            {
                feature.Execute(new MovementInputDto { CageSessionId = 1, Type = 4 });
            }

            using (var feature = movements.CreateLastMovement())
            {
                Assert.Equal(4, feature.Execute().Dto.Type);
            }

            // Adding terminal rows must not change which movement counts as last, so the same
            // query is repeated after the insert.
            Module.Sql("INSERT INTO CASHIER_TERMINALS (CT_NAME) VALUES ('Cage 1'), ('Cage 2')");
            using (var feature = movements.CreateLastMovement())
            {
                Assert.Equal(4, feature.Execute().Dto.Type);
            }
        }

        [Fact]
        public void CloseCashierSessionStampsItsClosingDate()
        {
            // A cashier session row with an opening date and no closing date is inserted directly,
            // and gets id 1 on the empty table.
            Module.Sql("INSERT INTO CASHIER_SESSIONS (CS_NAME, CS_OPENING_DATE) VALUES ('Cashier 1', '2026-12-01 08:00:00')");

            using (var feature = container.Resolve<ICashierSessionFactory>().CreateCloseCashierSession())
            {
                feature.Execute(1, 9);
            }

            // The closed row is read back through IWGDBUnitOfWork.CashierSessions, since no
            // feature here lists cashier sessions. The name check shows that the close left the
            // other columns untouched.
            using (var unitOfWork = container.Resolve<IWGDBUnitOfWork>())
            {
                var session = unitOfWork.CashierSessions.Get(1);
                Assert.NotNull(session.ClosingDate);
                Assert.Equal("Cashier 1", session.Name);
            }
        }

        [Fact]
        public void OpenCashierSessionOpensACageSession()
        {
            using (var feature = container.Resolve<ICashierSessionFactory>().CreateOpenCashierSession())
            {
                feature.Execute(new SessionInputDto { Name = "Cashier", UserId = 6 });
            }

            // Opening a cashier session is checked through the cage lists, which must each hold
            // exactly one row: a session named Cashier and a Type 0 movement.
            Assert.Equal("Cashier", Assert.Single(Sessions()).Name);
            Assert.Equal(0, Assert.Single(Movements()).Type);
        }
    }
}
