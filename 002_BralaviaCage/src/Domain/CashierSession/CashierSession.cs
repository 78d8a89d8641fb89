/*
 * Models a cashier's working session as a mutable record whose open or closed state depends only
 * on whether ClosingDate is set. OpenSession stamps the supplied opening time and clears the
 * closing time. CloseSession assigns the identifier and stamps the current local time as the
 * closing time. Opened reads the result, and both methods return the same instance so calls can be
 * chained.
 */
using System;
using Bralavia.Cage.Base.Common;

namespace Bralavia.Cage.Domain.CashierSession
{
    public class CashierSession : IEntity
    {
        public Nullable<Int64> Id { get; set; }
        public String Name { get; set; }
        public Int32 CashierId { get; set; }
        public DateTime OpeningDate { get; set; }
        public Nullable<DateTime> ClosingDate { get; set; }
        public Int32 Status { get; set; }
        public Double Balance { get; set; }
        public Double OtherBalance1 { get; set; }
        public Double OtherBalance2 { get; set; }
        public Double TaxPctA { get; set; }
        public Double TaxPctB { get; set; }
        public Double CollectedAmount { get; set; }
        public Double SalesLimit { get; set; }
        public Double TotalSold { get; set; }
        public Double MbSalesLimit { get; set; }
        public Double MbTotalSold { get; set; }
        public Boolean SessionByTerminal { get; set; }
        public Boolean History { get; set; }
        public Nullable<DateTime> GamingDay { get; set; }
        public Boolean ShortOverHistory { get; set; }
        public long HasPinPadOperations { get; set; }

        /// <summary>
        /// True while ClosingDate is null, whatever the Status field holds, so it turns false right
        /// after CloseSession.
        /// </summary>
        public Boolean Opened
        {
            get
            {
                return !this.ClosingDate.HasValue;
            }
        }

        public CashierSession OpenSession(DateTime openingDate)
        {
            try
            {
                this.OpeningDate = openingDate;
                // Clearing ClosingDate here is what makes Opened return true, even on an instance
                // that was closed before.
                this.ClosingDate = default(Nullable<DateTime>); //closing date null.

                return this;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets Id from the argument and ClosingDate from the machine's local clock, leaving
        /// Status, the balances and the totals as they were.
        /// </summary>
        public CashierSession CloseSession(long id, int closeUserId)
        {
            try
            {
                this.Id = id;
                this.ClosingDate = DateTime.Now;

                return this;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
