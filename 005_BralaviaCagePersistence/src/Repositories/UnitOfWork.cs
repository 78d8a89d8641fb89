/*
 * Wraps an Entity Framework CageContext as a unit of work. The constructor takes the context and
 * builds the terminal repository over it, Complete saves all pending changes in one SaveChanges
 * call, and disposing the unit of work disposes the context. Of the four repository properties,
 * only Terminals is assigned here.
 */
using Bralavia.Cage.Features.Repositories;
using Bralavia.Core.DataAccess.Repositories;
using System;
using System.Diagnostics;

namespace Bralavia.Cage.Persistence.Repositories
{
    public class UnitOfWork : IEFUnitOfWork, IUnitOfWork
    {
        private readonly CageContext _context;

        public UnitOfWork(CageContext context)
        {
            Trace.WriteLine("Initializing EF context");
            _context = context;

            Trace.WriteLine("Adding repositories...");
            Terminals = new TerminalRepository(_context);
        }

        public ISessionRepository Sessions { get; private set; }
        public IMovementRepository Movements { get; private set; }
        public ITerminalRepository Terminals { get; private set; }
        public ICashierSessionRepository CashierSessions { get; private set; }

        public int Complete()
        {
            // Returns the count EF reports from SaveChanges, so zero means nothing was pending.
            return _context.SaveChanges();
        }

        #region Dispose
        private bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                Trace.WriteLine("Disposing EF context");
                if (disposing)
                {
                    _context.Dispose();
                }
            }
            // Set even when disposing is false, so later calls skip the body and the context is
            // disposed at most once through this path.
            this.disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
