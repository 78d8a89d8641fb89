/*
 * Defines the cage movement record and two code sets for movements. OperationType values below 100
 * are named To..., values from 100 upward are named From..., and 108 and 109 are the closing
 * variants. PendingMovementType classifies where a pending movement goes. Movement.Type is a plain
 * Int32, so neither enum limits the values it can hold.
 */
using Bralavia.Cage.Base.Common;
using System;

namespace Bralavia.Cage.Domain.Movements
{
    public enum PendingMovementType
    {
        ToCashierUser = 1,
        ToCashierTerminal = 2,
        ToGamingTable = 3
    }

    public enum OperationType
    {
        ToCashier = 0,
        ToCustom = 1,
        CloseCage = 2,
        CountCage = 3,
        ToGamingTable = 4,
        /// <summary>
        /// FromCashier is ToCashier plus 100, and FromCustom is ToCustom plus 100.
        /// </summary>
        FromCashier = 100,
        FromCustom = 101,
        FromGamingTable = 103,
        FromTerminal = 104,
        FromCashierClosing = 108,
        FromGamingTableClosing = 109,
    }

    public class Movement : IEntity
    {
        public Nullable<Int64> Id { get; set; }
        public Nullable<Int32> TerminalId { get; set; }
        public Nullable<Int32> TerminalCashierId { get; set; }
        public Nullable<Int32> UserId { get; set; }
        public Nullable<Int32> CashierId { get; set; }
        /// <summary>
        /// Stored as a raw integer, with no conversion to OperationType here.
        /// </summary>
        public Int32 Type { get; set; }
        public DateTime MovementDate { get; set; }
        public Int32 Status { get; set; }
        public Nullable<Int64> CashierSessionId { get; set; }
        public Nullable<Int64> SourceTargetId { get; set; }
        public Nullable<Int64> CageSessionId { get; set; }
        public Nullable<Int64> RelatedMovementId { get; set; }
        public Nullable<Int64> TargetType { get; set; }
        public Nullable<Int32> GamingTableId { get; set; }
        public Nullable<Double> GamingTableVisits { get; set; }
        public Nullable<Int64> CollectionId { get; set; }
        public Nullable<Int32> CancellationUserId { get; set; }
        public Nullable<DateTime> CancelationDate { get; set; }
        public Nullable<Int64> RelateId { get; set; }



        /// <summary>
        /// Stamps MovementDate with the current local time and returns the same instance. No other
        /// field is set or checked, so the caller must fill in the identifiers and Type.
        /// </summary>
        public Movement AddMovement()
        {            
            this.MovementDate = DateTime.Now;

            return this;
        }

    }
}
