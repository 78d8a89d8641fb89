/*
 * A terminal as listed to callers: its stored Id and its Name.
 */
using System;

namespace Bralavia.Cage.Features.Interfaces.Dto.Terminals
{
    public class TerminalOutputDto
    {
        public Int64 Id { get; set; }
        public String Name { get; set; }
    }
}
