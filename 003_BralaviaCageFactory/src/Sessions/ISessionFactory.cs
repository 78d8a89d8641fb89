using Bralavia.Cage.Features.Interfaces.Sessions;

namespace Bralavia.Cage.Factory.Sessions
{
    // interface to factory class responsible for create session feature
    public interface ISessionFactory
    {
        // create open session feature
        IOpenSessionFeature CreateOpenSession();

        // create close session feature
        ICloseSessionFeature CreateCloseSession();


        /// <summary>
        /// Creates the feature that reopens a session.
        /// </summary>
        IReOpenSessionFeature CreateReOpenSession();

        // created list/search session feature
        IGetSessionListFeature CreateListSession();

        /// <summary>
        /// Creates the feature that returns the last session.
        /// </summary>
        IGetLastSessionFeature CreateLastSession();
    }
}
