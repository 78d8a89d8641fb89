/*
 * A row of CASHIER_SESSIONS. Its [Table], [Column] and [Key] attributes give the table and column
 * names, and Id is the key. OpeningDate is non-nullable, while ClosingDate may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Cage.Common.Base;

namespace Bralavia.Cage.Features.Repositories.Dto
{
    [Table("CASHIER_SESSIONS")]
    public class CashierSessionModelDto : IEntityDto
    {
        [Key]
        [Column("CS_SESSION_ID")]
        public Int64 Id { get; set; }
        [Column("CS_NAME")]
        public String Name { get; set; }
        [Column("CS_OPENING_DATE")]
        public DateTime OpeningDate { get; set; }
        [Column("CS_CLOSING_DATE")]
        public Nullable<DateTime> ClosingDate { get; set; }
    }
}
