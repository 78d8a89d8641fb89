using System;
using Unity;

namespace Bralavia.Cage.Factory.Base
{
    /// <summary>
    /// Shared helpers that the feature factories use to resolve features from a container.
    /// </summary>
    public class FactoryCommon
    {
        /// <summary>
        /// This flag is static, so it is shared by every caller of Dispose, not kept per instance.
        /// </summary>
        private static bool disposed = false;

        /// <summary>
        /// Traces the requested type name, then asks the given container for an instance of T.
        /// </summary>
        public static T GetFeature<T>(IUnityContainer container)
        {
            System.Diagnostics.Trace.WriteLine($"Resolving feature { typeof(T).Name}");
            return container.Resolve<T>();
        }

        /// <summary>
        /// Runs the disposer only when disposing is true and no earlier call has set the flag.
        /// </summary>
        public static void Dispose(bool disposing, Action disposer)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    disposer();
                }
            }
            disposed = true;
        }

    }
}
