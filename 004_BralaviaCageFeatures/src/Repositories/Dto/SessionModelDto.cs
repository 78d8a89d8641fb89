/*
 * A row of CAGE_SESSIONS keyed by Id, with column names taken from the [Column] attributes. The
 * opening user is required. CloseUserId, OpeningDate and ClosingDate are nullable, and the feature
 * tests expect both close fields to be null again after a reopen.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Cage.Common.Base;

namespace Bralavia.Cage.Features.Repositories.Dto
{
    [Table("CAGE_SESSIONS")]
    public class SessionModelDto : IEntityDto
    {
        [Key]
        [Column("CGS_CAGE_SESSION_ID")]
        public Int64 Id { get; set; }
        [Column("CGS_SESSION_NAME")]
        public String Name { get; set; }
        [Column("CGS_OPEN_USER_ID")]
        public Int32 UserId { get; set; }
        [Column("CGS_CLOSE_USER_ID")]
        public Nullable<Int32> CloseUserId { get; set; }
        [Column("CGS_OPEN_DATETIME")]
        public Nullable<DateTime> OpeningDate { get; set; }
        [Column("CGS_CLOSE_DATETIME")]
        public Nullable<DateTime> ClosingDate { get; set; }
    }
}
