/*
 * Declares the factory that supplies the terminal list feature.
 */
using Bralavia.Cage.Features.Interfaces.Dto.Terminals;
using Bralavia.Cage.Features.Interfaces.Terminals;

namespace Bralavia.Cage.Factory.Terminals
{
    public interface ITerminalFactory
    {
        IGetTerminalListFeature CreateTerminalList();
    }
}
