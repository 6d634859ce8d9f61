/*
 * Carries a title alongside the exception message, so callers can show a heading and detail text
 * for a physical machine failure.
 */
using System;

namespace Obnotec.TISIS.Database.PhysicalMachine {
    /// <summary>
    /// Exception occurring during a job.
    /// </summary>
    public sealed class PhysicalMachineException : Exception {
        private string _Title;

        public PhysicalMachineException(string _Title, string _Message) : base(_Message) {
            this.Title = _Title;
        }

        public string Title {
            get => this._Title;
            set => this._Title = value;
        }
    }
}
