/*
 * Movement fields that a caller supplies. The Id exists only on the output record.
 */
using System;

namespace Bralavia.Cage.Features.Interfaces.Dto.Movements
{
    public class MovementInputDto
    {
        public Nullable<Int64> CageSessionId { get; set; }
        public Int32 Type { get; set; }
        public DateTime MovementDate { get; set; }
    }
}
