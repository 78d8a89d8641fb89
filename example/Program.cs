/*
 * A console host for the cage features. It checks the command word and argument count against a
 * table, registers the SQLite ADO.NET and Entity Framework providers, and starts the Bootstrapper.
 * It then resolves four factories from the Bootstrapper's Unity container and runs one feature.
 * Query commands hand back Result.Dto, which Main prints one line per item. Commands that change
 * data return null and print nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.Linq;
using Unity;
using Bralavia.Cage.Factory;
using Bralavia.Cage.Factory.CashierSessions;
using Bralavia.Cage.Factory.Movements;
using Bralavia.Cage.Factory.Sessions;
using Bralavia.Cage.Factory.Terminals;
using Bralavia.Cage.Features.Interfaces.Dto.Movements;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;

namespace Bralavia.Cage.Example
{
    /// <summary>
    /// The host's part: starts the module, runs one feature and prints what it returns.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Maps each command to the number of arguments it needs after the command word; its keys
        /// are also the only commands Main accepts. For example, "close" maps to 2: "close 7 3"
        /// passes, while "close 7" has args.Length 2, which is not greater than 2, so it prints
        /// usage.
        /// </summary>
        private static readonly Dictionary<string, int> Arguments = new Dictionary<string, int>
        {
            ["open"] = 2, ["close"] = 2, ["reopen"] = 1, ["last"] = 0, ["sessions"] = 0, ["terminals"] = 0,
            ["add-movement"] = 2, ["movements"] = 0, ["last-movement"] = 0, ["open-cashier"] = 2, ["close-cashier"] = 2,
        };

        public static int Main(string[] args)
        {
            // An empty, unknown or short command line gets exit code 2. Arguments beyond the
            // required count are ignored.
            if (args.Length == 0 || !Arguments.TryGetValue(args[0], out int count) || args.Length <= count)
            {
                Console.Error.WriteLine("usage: open NAME USERID | close ID USERID | reopen ID | last | sessions | terminals"
                    + " | add-movement SESSIONID TYPE | movements | last-movement | open-cashier NAME USERID | close-cashier ID USERID");
                return 2;
            }

            DbProviderFactories.RegisterFactory("System.Data.SQLite", SQLiteFactory.Instance);
            DbProviderFactories.RegisterFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            Bootstrapper.Initialize();

            // A non-numeric ID, USERID or TYPE makes int.Parse or long.Parse inside Run throw
            // FormatException, and nothing here catches it.
            object dto = Run(Bootstrapper.Container, args);
            // A list result is printed item by item. A single object is wrapped in a one-element
            // array with nulls filtered out, so write commands, which return null, print no lines.
            foreach (object item in dto is IEnumerable list ? list.Cast<object>() : new[] { dto }.Where(d => d != null))
            {
                // Prints each public property as Name=Value, for example Id=1 Name=Morning
                // UserId=4 CloseUserId= and so on. A null value prints as nothing after the equals
                // sign.
                Console.WriteLine(string.Join(" ", item.GetType().GetProperties().Select(p => $"{p.Name}={p.GetValue(item)}")));
            }
            return 0;
        }

        /// <summary>
        /// Each branch creates one feature from its factory and disposes it with a using block. In
        /// query branches, Dto is read before disposal, and only then does the value go back to
        /// Main. The Result of write commands is discarded.
        /// </summary>
        private static object Run(IUnityContainer container, string[] args)
        {
            var sessions = container.Resolve<ISessionFactory>();
            var cashierSessions = container.Resolve<ICashierSessionFactory>();
            var movements = container.Resolve<IMovementFactory>();
            var terminals = container.Resolve<ITerminalFactory>();

            switch (args[0])
            {
                case "open":
                    using (var feature = sessions.CreateOpenSession())
                        feature.Execute(new SessionInputDto { Name = args[1], UserId = int.Parse(args[2]) });
                    return null;
                case "close":
                    using (var feature = sessions.CreateCloseSession())
                        feature.Execute(long.Parse(args[1]), int.Parse(args[2]));
                    return null;
                case "reopen":
                    using (var feature = sessions.CreateReOpenSession())
                        feature.Execute(long.Parse(args[1]));
                    return null;
                case "last":
                    using (var feature = sessions.CreateLastSession())
                        return feature.Execute().Dto;
                case "sessions":
                    using (var feature = sessions.CreateListSession())
                        return feature.Execute().Dto;
                case "terminals":
                    using (var feature = terminals.CreateTerminalList())
                        return feature.Execute().Dto;
                case "add-movement":
                    // MovementDate is left at its default here. The add-movement feature test
                    // still expects a non-default stored date.
                    using (var feature = movements.CreateAddMovement())
                        feature.Execute(new MovementInputDto { CageSessionId = long.Parse(args[1]), Type = int.Parse(args[2]) });
                    return null;
                case "movements":
                    using (var feature = movements.CreateListMovement())
                        return feature.Execute().Dto;
                case "last-movement":
                    using (var feature = movements.CreateLastMovement())
                        return feature.Execute().Dto;
                case "open-cashier":
                    using (var feature = cashierSessions.CreateOpenCashierSession())
                        feature.Execute(new SessionInputDto { Name = args[1], UserId = int.Parse(args[2]) });
                    return null;
                // Only "close-cashier" can reach this point, because Main has already rejected any
                // command word that is not in Arguments.
                default:
                    using (var feature = cashierSessions.CreateCloseCashierSession())
                        feature.Execute(long.Parse(args[1]), int.Parse(args[2]));
                    return null;
            }
        }
    }
}
