namespace Obnotec.TISIS.Controls.ImportCatalog.Data
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.Controls.ImportCatalog.Enums;

    /// <summary>
    /// Class that represent the synhronizer of a tool.
    /// </summary>
    public class ToolSynchronizer : IToolSynchronizer, INotifyPropertyChanged
    {       
        #region Private Properties        
        /// <summary>
        /// Tracks the user's choice for this position; it starts as Indeterminate.
        /// </summary>
        private EnumToolSynchronizerState mModifyingActual;
        /// <summary>
        /// The duplicate flags are only stored here. They are set by the code that compares the
        /// machine turret with the catalogue, and nothing in this class checks them.
        /// </summary>
        private bool mActualToolIsDuplicated;
        private bool mNewToolIsDuplicated;
        /// <summary>
        /// The turret position; no range is checked here, so zero or negative values are kept as
        /// given.
        /// </summary>
        private int mToolPosition;
        private Tool mActualTool;
        private Tool mNewTool;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolSynchronizer"/> class.
        /// </summary>
        public ToolSynchronizer()
        {
            // Starts undecided, so the screen shows no choice until the user picks between the
            // machine's tool and the catalogue one. The setter is used so the same change path
            // runs, but no handler can be attached yet.
            this.ModifyingActual = EnumToolSynchronizerState.Indeterminate;
        }
        #endregion

        #region IToolSynchronizer        
        /// <summary>
        /// Gets or sets a value indicating whether the actual tool is duplicated.
        /// </summary>
        public bool ActualToolIsDuplicated
        {
            get { return this.mActualToolIsDuplicated; }
            set { this.mActualToolIsDuplicated = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the new tool is duplicated.
        /// </summary>
        public bool NewToolIsDuplicated
        {
            get { return this.mNewToolIsDuplicated;  }
            set { this.mNewToolIsDuplicated = value; }
        }

        /// <summary>
        /// Gets or sets the position of the tools in the turre.
        /// </summary>
        public int ToolPosition
        {
            get { return this.mToolPosition; }
            set { this.mToolPosition = value; }
        }

        /// <summary>
        /// Gets or sets the actual tool reference.
        /// </summary>
        public Tool ActualTool
        {
            get { return this.mActualTool; }
            set { this.mActualTool = value; }
        }

        /// <summary>
        /// Gets or sets the new tool reference.
        /// </summary>
        public Tool NewTool
        {
            get { return this.mNewTool; }
            set { this.mNewTool = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the user wants to modify the different objects.
        /// </summary>
        public EnumToolSynchronizerState ModifyingActual
        {
            get
            {
                return this.mModifyingActual;
            }

            set
            {
                this.mModifyingActual = value;

                // Only the user's decision raises PropertyChanged; the tools, position and
                // duplicate flags are set without notification, so the screen only refreshes them
                // when it rebinds.
                this.OnPropertyChanged();
            }
        }
        #endregion
        #region INotifyPropertyChanged Members        
        /// <summary>
        /// Event raised when a property has been changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to call when a property has been changed.           
        /// </summary>
        /// <param name="_PropertyName">Name of the property that has changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            // With no subscriber the event is null, and invoking it would throw a
            // NullReferenceException.
            if (this.PropertyChanged == null)
                return;

            // CallerMemberName fills in the calling property's name, here "ModifyingActual", so
            // the name stays correct if the property is renamed.
            this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
    /// <summary>
    /// Class that represent the synhronizer of a Tool geometry in the turret.
    /// </summary>
    public class ToolGeometrySynchronizer : IToolSynchronizer, INotifyPropertyChanged
    {
        #region Private Properties     
        private ToolArticleSynchronizer mToolArticleSynchronizer;
        private Geometry mActualGeometry;
        private Geometry mNewGeometry;
        private EnumToolSynchronizerState mModifyingActual;
        /// <summary>
        /// The tool references are kept apart from the geometries so the owning tool of each side
        /// is known when the chosen geometry is applied.
        /// </summary>
        private Tool mActualToolRef;
        private Tool mNewToolRef;
        private int mToolPosition;
        /// <summary>
        /// The tool number is stored apart from the position, so one turret position can be matched
        /// by either value.
        /// </summary>
        private int mToolNumber;
        private bool mActualToolIsDuplicated;
        private bool mNewToolIsDuplicated;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolGeometrySynchronizer"/> class.
        /// </summary>
        public ToolGeometrySynchronizer()
        {
            // Starts undecided, as for a whole tool, so no geometry is taken from either side
            // until the user chooses.
            this.ModifyingActual = EnumToolSynchronizerState.Indeterminate;
        }
        #endregion
        #region IToolSynchronizer        
        /// <summary>
        /// Holds a link to the article-level synchronizer for the same entry; it is never assigned
        /// here and stays null until a caller sets it.
        /// </summary>
        public ToolArticleSynchronizer ToolArticleSynchronizer
        {
            get { return this.mToolArticleSynchronizer; }
            set { this.mToolArticleSynchronizer = value; }
        }

        /// <summary>
        /// Gets or sets the actual tool reference
        /// </summary>
        public Tool ActualToolRef
        {
            get
            {
                return this.mActualToolRef;
            }

            set
            {
                this.mActualToolRef = value;
            }
        }
        /// <summary>
        /// Gets or sets the actual geometry in the turret.
        /// </summary>
        public Geometry ActualGeometry
        {
            get { return this.mActualGeometry; }
            set { this.mActualGeometry = value; }
        }

        /// <summary>
        /// Gets or sets the new geometry.
        /// </summary>
        public Geometry NewGeometry
        {
            get { return this.mNewGeometry; }
            set
            {
                this.mNewGeometry  = value;
            }
        }

        /// <summary>
        /// Gets or sets the new tool reference.
        /// </summary>
        public Tool NewToolRef
        {
            get
            {
                return this.mNewToolRef;
            }

            set
            {
                this.mNewToolRef = value;
            }
        }
               

        /// <summary>
        /// Gets or sets the tool position.
        /// </summary>
        public int ToolPosition
        {
            get
            {
                return this.mToolPosition;
            }

            set
            {
                this.mToolPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the tool number.
        /// </summary>
        public int ToolNumber
        {
            get
            {
                return this.mToolNumber;
            }

            set
            {
                this.mToolNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the actual tool is duplicated.
        /// </summary>
        public bool ActualToolIsDuplicated
        {
            get { return this.mActualToolIsDuplicated; }
            set { this.mActualToolIsDuplicated = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the new tool is duplicated.
        /// </summary>
        public bool NewToolIsDuplicated
        {
            get { return this.mNewToolIsDuplicated; }
            set { this.mNewToolIsDuplicated = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the user wants to modify the different objects.
        /// </summary>
        public EnumToolSynchronizerState ModifyingActual
        {
            get
            {
                return this.mModifyingActual;
            }

            set
            {
                this.mModifyingActual = value;

                // As in ToolSynchronizer, this is the only property that notifies; the other
                // members are expected to be filled in before the object is bound.
                this.OnPropertyChanged();
            }
        }
        #endregion
        #region INotifyPropertyChanged Members               
        /// <summary>
        /// Event raised when a property has been changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to call when a property has been changed.           
        /// </summary>
        /// <param name="_PropertyName">Name of the property that has changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            if (this.PropertyChanged == null)
                return;

            // The event is read twice, once in the check and once in the call, so a handler
            // removed from another thread between the two could make this call throw.
            this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
