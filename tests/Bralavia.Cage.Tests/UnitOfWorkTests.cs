/*
 * Tests the unit of work resolved from a freshly started module: a second Complete throws
 * InvalidOperationException, and sessions added without Complete are gone after disposal.
 */
using System;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Features.Repositories.Dto;
using Unity;
using Xunit;

namespace Bralavia.Cage.Tests
{
    public class UnitOfWorkTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own fresh cage.db.
        /// </summary>
        private readonly IUnityContainer container = Module.Start();

        [Fact]
        public void SecondCompleteThrows()
        {
            using (var unitOfWork = container.Resolve<IWGDBUnitOfWork>())
            {
                unitOfWork.Complete();

                Assert.Throws<InvalidOperationException>(() => unitOfWork.Complete());
            }
        }

        [Fact]
        public void DisposeWithoutCompleteStoresNothing()
        {
            using (var unitOfWork = container.Resolve<IWGDBUnitOfWork>())
            {
                unitOfWork.Sessions.Add(new SessionModelDto { Name = "Lost", UserId = 1 });
                // A nonzero Id shows the add took effect inside the unit, so the empty list later
                // reflects discarded work, not a failed insert.
                Assert.NotEqual(0, unitOfWork.Sessions.GetLastSession().Id);
            }

            using (var unitOfWork = container.Resolve<IWGDBUnitOfWork>())
            {
                Assert.Empty(unitOfWork.Sessions.GetAllSessions());
            }
        }
    }
}
