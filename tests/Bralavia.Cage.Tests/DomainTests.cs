/*
 * Unit tests of the domain Session, CashierSession and Movement objects, which call their open,
 * close, reopen and add methods directly with no storage. They check which fields each call sets
 * or clears, and the Opened flag that follows.
 */
using System;
using Bralavia.Cage.Domain.CashierSession;
using Bralavia.Cage.Domain.Movements;
using Bralavia.Cage.Domain.Sessions;
using Xunit;

namespace Bralavia.Cage.Tests
{
    public class DomainTests
    {
        [Fact]
        public void OpenSessionKeepsTheWorkingDayAndClearsTheClosingDate()
        {
            var day = new DateTime(2026, 12, 1, 8, 0, 0);
            // ClosingDate is set beforehand, so the test can show that OpenSession clears it.
            var session = new Session { ClosingDate = DateTime.Now };

            session.OpenSession(day);

            Assert.Equal(day, session.OpeningDate);
            Assert.Null(session.ClosingDate);
            Assert.True(session.Opened);
        }

        [Fact]
        public void OpenSessionWithoutWorkingDayOpensNow()
        {
            DateTime before = DateTime.Now;

            var session = new Session().OpenSession(null);

            // With no working day given, the opening time must fall between the timestamp taken
            // before the call and the moment of the check.
            Assert.InRange(session.OpeningDate.Value, before, DateTime.Now);
        }

        [Fact]
        public void CloseThenReOpenSession()
        {
            // stock is set first, so the test can show that ReOpenSession clears it along with
            // CloseUserId.
            var session = new Session { stock = "counted" };

            session.CloseSession(7, 3);

            Assert.Equal(7, session.Id);
            Assert.Equal(3, session.CloseUserId);
            Assert.False(session.Opened);

            session.ReOpenSession(7);

            Assert.Null(session.CloseUserId);
            Assert.Null(session.stock);
            Assert.True(session.Opened);
        }

        [Fact]
        public void CashierSessionOpensAndCloses()
        {
            var day = new DateTime(2026, 12, 1);
            var session = new CashierSession().OpenSession(day);

            Assert.Equal(day, session.OpeningDate);
            Assert.True(session.Opened);

            session.CloseSession(5, 2);

            Assert.Equal(5, session.Id);
            Assert.False(session.Opened);
        }

        [Fact]
        public void AddMovementStampsTheDate()
        {
            DateTime before = DateTime.Now;

            // The stamped date must fall between the timestamp taken before the call and the
            // check, as in the session test above.
            var movement = new Movement().AddMovement();

            Assert.InRange(movement.MovementDate, before, DateTime.Now);
        }
    }
}
