// Stand-in for the few types of the farm's PowerShell SDK (System.Management.Automation and
// Obrotro.Management.Automation) that the program calls; commands run against the farm file that
// Obrotro.XenApp.Sdk.Farm reads, not against a real farm.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Obrotro.XenApp.Commands;
using Obrotro.XenApp.Sdk;

namespace System.Management.Automation
{
    /// <summary>
    /// A command failed: its computer is not a farm member, or it named a server or session the
    /// farm lacks.
    /// </summary>
    public class CmdletInvocationException : Exception
    {
        public CmdletInvocationException(string message) : base(message)
        {
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    /// <summary>
    /// A pool that runs commands until it is disposed.
    /// </summary>
    public sealed class RunspacePool : IDisposable
    {
        internal RunspacePool()
        {
        }

        internal bool IsDisposed { get; private set; }

        public void Dispose()
        {
            this.IsDisposed = true;
        }
    }

    /// <summary>
    /// A command was given to a pool that was disposed.
    /// </summary>
    public class InvalidRunspacePoolStateException : Exception
    {
        public InvalidRunspacePoolStateException(string message) : base(message)
        {
        }
    }
}

namespace Obrotro.Management.Automation
{
    public static class ObrotroRunspaceFactory
    {
        private static readonly object SyncRoot = new object();
        private static RunspacePool pool;

        /// <summary>
        /// The open pool; a new one once the last one handed out was disposed.
        /// </summary>
        public static RunspacePool DefaultRunspacePool
        {
            get
            {
                lock (SyncRoot)
                {
                    if (pool == null || pool.IsDisposed)
                    {
                        pool = new RunspacePool();
                    }

                    return pool;
                }
            }
        }
    }

    public static class RunspacePoolExtensions
    {
        /// <summary>
        /// Runs the command against the farm as it is in its file now and returns its results.
        /// </summary>
        public static IEnumerable<T> ExecuteCommand<T>(this RunspacePool pool, XACommand<T> command)
        {
            if (pool.IsDisposed)
            {
                throw new InvalidRunspacePoolStateException("The runspace pool is closed.");
            }

            lock (Farm.SyncRoot)
            {
                Farm farm = Farm.Load();
                if (!string.Equals(command.ComputerName, "localhost", StringComparison.OrdinalIgnoreCase) &&
                    farm.FindServer(command.ComputerName) == null)
                {
                    throw new CmdletInvocationException("Cannot connect to the computer '" + command.ComputerName + "': it is not a server of the farm.");
                }

                return command.Invoke(farm).ToList();
            }
        }
    }
}
