/*
 * A row of CASHIER_MOVEMENTS keyed by Id; unlike the other model DTOs, it does not implement
 * IEntityDto. The nullable CM_CAGE_SESSION_ID holds the cage session's Id, which the tests compare
 * against the session.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Bralavia.Cage.Features.Repositories.Dto
{
    [Table("CASHIER_MOVEMENTS")]
    public class MovementModelDto
    {
        [Key]
        [Column("CM_MOVEMENT_ID")]
        public Int64 Id { get; set; }
        [Column("CM_CAGE_SESSION_ID")]
        public Nullable<Int64> CageSessionId { get; set; }
        [Column("CM_TYPE")]
        public Int32 Type { get; set; }
        [Column("CM_DATE")]
        public DateTime MovementDate { get; set; }
    }
}
