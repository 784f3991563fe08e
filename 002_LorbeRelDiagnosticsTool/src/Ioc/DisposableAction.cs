/*
 * Runs a supplied delegate when the object is disposed. Autofac's Disposable base class supplies
 * the dispose pattern.
 */
using System;
using Autofac.Util;

namespace LorbeRel.DiagnosticsTool.Ioc
{
    public class DisposableAction : Disposable
    {
        public DisposableAction(Action action)
        {
            Action = action;
        }

        private Action Action { get; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The action runs only on explicit disposal and never from finalization.
            if (disposing)
            {
                Action.Invoke();
            }
        }
    }
}
