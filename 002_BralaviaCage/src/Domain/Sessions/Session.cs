/*
 * Models a cage session whose lifecycle runs open, close and reopen, with each method changing and
 * returning the same instance. Opened depends only on ClosingDate, not on the Status enum, which
 * none of these methods changes. CloseSession records who closed the session and when.
 * ReOpenSession undoes that by clearing the closer, the closing time and the stock text.
 */
using System;
using Bralavia.Cage.Domain.CashierSession;
using Bralavia.Cage.Base.Common;

namespace Bralavia.Cage.Domain.Sessions
{
    public enum EnumStatus
    {
        Open = 0,
        Close = 1,
        FinishedOpenCloseCage = 11
    }

    public class Session : IEntity
    {
        public Nullable<Int64> Id { get; set; }
        public String Name { get; set; }
        public EnumStatus Status { get; set; }
        public Int32 UserId { get; set; }
        public Nullable<DateTime> OpeningDate { get; set; }
        public Nullable<DateTime> ClosingDate { get; set; }
        public Nullable<Int32> CloseUserId { get; set; }
        public String stock { get; set; }

        public Boolean Opened
        {
            get
            {
                return !this.ClosingDate.HasValue;
            }
        }

        /// <summary>
        /// A null workingDay falls back to the current local time, so OpeningDate is always set
        /// after this call.
        /// </summary>
        public Session OpenSession(DateTime? workingDay)
        {
            try
            {
                if (!workingDay.HasValue)
                    workingDay = DateTime.Now;

                this.OpeningDate = workingDay;
                this.ClosingDate = default(Nullable<DateTime>); //closing date null.

                return this;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The closing time comes from the machine clock, not from a supplied working day, so it
        /// can differ from OpeningDate's day.
        /// </summary>
        public Session CloseSession(long id, int closeUserId)
        {
            try
            {
                this.Id = id;
                this.CloseUserId = closeUserId;
                this.ClosingDate = DateTime.Now;

                return this;
            }
            catch (Exception)
            {
                throw;
            }
        }
            
        /// <summary>
        /// Unlike OpenSession, this keeps the existing OpeningDate. Clearing ClosingDate makes
        /// Opened true again.
        /// </summary>
        public Session ReOpenSession(long id)
        {
            try
            {
                this.Id = id;
                this.CloseUserId = null;
                this.ClosingDate = default(Nullable<DateTime>); //closing date null.
                this.stock = null;

                return this;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
