/*
 * A movement as returned to callers: the input fields plus its stored Id, filled by AutoMapper
 * from a MovementModelDto.
 */
using System;

namespace Bralavia.Cage.Features.Interfaces.Dto.Movements
{
    public class MovementOutputDto
    {
        public Int64 Id { get; set; }
        public Nullable<Int64> CageSessionId { get; set; }
        public Int32 Type { get; set; }
        public DateTime MovementDate { get; set; }
    }
}
