/*
 * A row of CASHIER_TERMINALS keyed by CT_CASHIER_ID. Its property names match those of
 * TerminalOutputDto.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Cage.Common.Base;

namespace Bralavia.Cage.Features.Repositories.Dto
{
    [Table("CASHIER_TERMINALS")]
    public class TerminalModelDto : IEntityDto
    {
        [Key]
        [Column("CT_CASHIER_ID")]
        public Int64 Id { get; set; }
        [Column("CT_NAME")]
        public String Name { get; set; }
    }
}
