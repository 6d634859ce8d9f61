using System;
using System.Windows.Input;

namespace ISOTracer.Steps
{
    /// <summary>
    /// The one function.
    /// </summary>
    public class SingleStep : IStep
    {
        #region Constructors and Destructors

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the View.
        /// </summary>
        public IStepView View
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Next Step.
        /// </summary>
        public Func<StepResult, EnumStepView?> Next
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Previous Step.
        /// </summary>
        public Func<EnumStepView?> Previous
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Cancel Command.
        /// </summary>
        public ICommand CancelCommand
        {
            get;
            set;
        }

        #endregion

        #region 

        #endregion

        #region Methods

        /// <summary>
        /// The reset.
        /// </summary>
        public void Reset()
        {
            // View may be unset, so Reset and Dispose tolerate null.
            View?.Reset();
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            View?.Dispose();
        }
        #endregion
    }

    /// <summary>
    /// Name-value pair passed between steps in StepResult.Results; as a struct it is copied on
    /// assignment.
    /// </summary>
    public struct SharedObject
    {
        public String PropertyName { get; set; }
        public Object Object { get; set; }
    }

}
