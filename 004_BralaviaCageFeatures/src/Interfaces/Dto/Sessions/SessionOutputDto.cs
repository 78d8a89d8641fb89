/*
 * A session as returned to callers. The feature tests expect CloseUserId and ClosingDate to stay
 * null until a close, and to return to null after a reopen.
 */
using System;

namespace Bralavia.Cage.Features.Interfaces.Dto.Sessions
{
    public class SessionOutputDto
    {
        public Int64 Id { get; set; }
        public String Name { get; set; }
        public Int32 UserId { get; set; }
        public Nullable<Int32> CloseUserId { get; set; }
        public Nullable<DateTime> OpeningDate { get; set; }
        public Nullable<DateTime> ClosingDate { get; set; }
    }
}
