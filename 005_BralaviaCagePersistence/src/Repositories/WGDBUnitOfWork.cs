/*
 * Runs a hand-managed SQL transaction for cage repositories that share one WGDBCageContext. The
 * constructor creates the session, movement and cashier-session repositories over that context.
 * When the context has no open connection, it also initialises the database and stores a new
 * DbTrx's connection and transaction on it. Complete commits that transaction, and disposing rolls
 * back any transaction still present before closing the connection, so work is kept only if
 * Complete runs before Dispose.
 */
using Bralavia.Architecture.DataAccess.WGDB;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Core.DataAccess.Repositories;
using System;
using System.Data;
using System.Diagnostics;

namespace Bralavia.Cage.Persistence.Repositories
{
    public class WGDBUnitOfWork : IWGDBUnitOfWork, IUnitOfWork
    {
        private readonly WGDBCageContext _context;

        public WGDBUnitOfWork(WGDBCageContext context)
        {
            _context = context;
            
            Trace.WriteLine("Adding repositories...");
            this.Sessions = new SessionRepository(_context);
            this.Movements = new MovementRepository(_context);
            this.CashierSessions = new CashierSessionRepository(_context);

            // An existing open connection is left untouched; a missing or closed one is replaced,
            // with the transaction taken from the same DbTrx so both belong together.
            if (_context.Connection == null || _context.Connection.State == ConnectionState.Closed)
            {
                _context.InitDB();

                // Initialize DB context
                Trace.WriteLine("Initializing WGDBCageContext context");
                var trx = new DbTrx();
                _context.Connection = trx.SqlTransaction.Connection;
                _context.Transaction = trx.SqlTransaction;
            }
        }

        public ISessionRepository Sessions { get; private set; }
        public IMovementRepository Movements { get; private set; }
        public ICashierSessionRepository CashierSessions { get; private set; }

        public int Complete()
        {
            // Clearing Transaction after the commit means a second Complete throws here, and
            // Dispose then finds nothing to roll back.
            if (_context.Transaction == null) throw new InvalidOperationException("The transaction is null or not valid");

            _context.Transaction.Commit();
            _context.Transaction = null;

            // Returns a fixed 1 rather than a row count, since committing a transaction reports
            // none.
            return 1;
        }

        #region Dispose
        private bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Dispose DB context
                    Trace.WriteLine("Disposing WGDBCageContext context");
                    // Work that was never completed is rolled back here; the connection is closed
                    // even when the rollback throws.
                    try
                    {
                        if (_context.Transaction != null)
                        {
                            _context.Transaction.Rollback();
                            _context.Transaction = null;
                        }
                    }
                    finally
                    {
                        if (_context.Connection != null)
                        {
                            _context.Connection.Close();
                            _context.Connection = null;
                        }
                    }
                }
            }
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
