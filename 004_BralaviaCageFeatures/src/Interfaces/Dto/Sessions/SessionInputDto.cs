/*
 * Session fields that a caller supplies to open a session. OpeningDate may be left null.
 */
using System;

namespace Bralavia.Cage.Features.Interfaces.Dto.Sessions
{
    public class SessionInputDto
    {
        public String Name { get; set; }
        public Int32 UserId { get; set; }
        public Nullable<DateTime> OpeningDate { get; set; }
    }
}
