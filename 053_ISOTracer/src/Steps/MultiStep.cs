using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace ISOTracer.Steps
{
    /// <summary>
    /// The multi function.
    /// </summary>
    public class MultiStep : IStep
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiStep"/> class.
        /// </summary>
        public MultiStep()
        {
            // Starts empty so Reset and Dispose can iterate without a null check; the step manager
            // replaces it through the initializer.
            Views = new List<IStepView>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Views.
        /// </summary>
        public List<IStepView> Views
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Validation Command.
        /// </summary>
        public ICommand EndCommand 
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

        #endregion

        #region 

        #endregion

        #region Methods

        /// <summary>
        /// The reset.
        /// </summary>
        public void Reset()
        {
            // Resets every view in list order, not only the one currently shown.
            foreach (IStepView view in Views)
            {
                view.Reset();
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            foreach (IStepView view in Views)
            {
                view.Dispose();
            }
        }

        #endregion
    }
}
