/*
 * Defines an exception that can carry a collection of Error objects, either in place of a message
 * or assigned later through the Errors property.
 */
using System;
using System.Collections.Generic;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Common.Exceptions
{
    public class CageException : Exception
    {
        private IEnumerable<Error> errors;

        public IEnumerable<Error> Errors
        {
            get { return errors; }
            set { errors = value; }
        }

        public CageException()
        { }


        /// <summary>
        /// Sets no message, so Message falls back to the base Exception default.
        /// </summary>
        public CageException(IEnumerable<Error> errors)
        {
            Errors = errors;
        }

        public CageException(string message) : base(message)
        { }

        public CageException(string message, Exception inner) : base(message, inner)
        { }
    }
}
