// Part of the stand-in for the mobility SDK (Obrotro.Cmp): a plain command and weakly held event
// handlers, doing their work for real.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Obrotro.Cmp
{
    public class DelegateCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public DelegateCommand(Action execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// Without canExecute the command can always execute.
        /// </summary>
        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return this.canExecute == null || this.canExecute();
        }

        /// <summary>
        /// Runs the action without asking canExecute.
        /// </summary>
        public void Execute()
        {
            this.execute();
        }

        public void Execute(object parameter)
        {
            this.Execute();
        }

        public void RaiseCanExecuteChanged()
        {
            var handler = this.CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Event handlers held by weak references: a subscriber keeps its own delegate alive, and a
    /// collected one is skipped and dropped.
    /// </summary>
    public static class WeakRefEventHelper
    {
        public static void AddWeakReferenceHandler(ref List<WeakReference> handlers, EventHandler handler)
        {
            if (handlers == null)
            {
                handlers = new List<WeakReference>();
            }

            handlers.Add(new WeakReference(handler));
        }

        public static void RemoveWeakReferenceHandler(List<WeakReference> handlers, EventHandler handler)
        {
            if (handlers != null)
            {
                handlers.RemoveAll(reference =>
                {
                    var existing = reference.Target as EventHandler;
                    return existing == null || existing == handler;
                });
            }
        }

        /// <summary>
        /// Calls the live handlers in the order they were added; a handler may add or remove
        /// handlers while it runs.
        /// </summary>
        public static void CallWeakReferenceHandlers(List<WeakReference> handlers, object sender, EventArgs e)
        {
            if (handlers != null)
            {
                EventHandler[] live = handlers.Select(reference => reference.Target as EventHandler).Where(handler => handler != null).ToArray();
                handlers.RemoveAll(reference => !reference.IsAlive);
                foreach (EventHandler handler in live)
                {
                    handler(sender, e);
                }
            }
        }
    }
}
