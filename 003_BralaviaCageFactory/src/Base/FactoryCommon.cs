/*
 * Holds factory helpers: a static resolver that traces the type name before resolving it from
 * Unity, and a run-once disposal guard.
 */
using System;
using Unity;

namespace Bralavia.Cage.Factory.Base
{
    public class FactoryCommon
    {
        /// <summary>
        /// Kept per instance, so each factory runs its own disposer once.
        /// </summary>
        private bool disposed = false;

        public static T GetFeature<T>(IUnityContainer container)
        {
            System.Diagnostics.Trace.WriteLine($"Resolving feature { typeof(T).Name}");
            return container.Resolve<T>();
        }

        public void Dispose(bool disposing, Action disposer)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    disposer();
                }
            }
            // Set even when disposing is false, so later calls never run the disposer.
            disposed = true;
        }

    }
}
