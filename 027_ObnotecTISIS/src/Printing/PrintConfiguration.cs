/*
 * Holds the options of a print job as bindable state: which sections to print, how ISO code is
 * shown, the logo, the printer settings and the programs picked for printing. Most setters store
 * their field and then raise PropertyChanged with the property's name, so bound views refresh.
 * ISOTextSettings and IsISOPart raise nothing. InitSelectedPrograms builds the program list and
 * subscribes to each item, so a change on any item reaches listeners as a SelectedPrograms notice.
 * The event accessors and OnPropertyChanged let handlers be added, removed and invoked from
 * several threads without a lock.
 */
using ISOTextEditor.Settings;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Obnotec.TISIS.Printing
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Obnotec.DNCLib.Part.Data;

    public partial class PrintConfiguration : INotifyPropertyChanged
    {
        /// <summary>
        /// Used both by the constructor and by ResetLogo. It lies inside the range that the
        /// PrintLogoHeight setter accepts, so a reset keeps 200 as it is.
        /// </summary>
        private const double DefaultLogoHeight = 200d;

        /// <summary>
        /// Lower bound of the logo height. Any value the setter rejects is replaced by this value
        /// rather than refused.
        /// </summary>
        private const double MinLogoHeight = 150d;

        /// <summary>
        /// Stays null until a caller assigns it, because the constructor does not set it.
        /// </summary>
        private ISOTextEditor.Settings.TextEditorSettings isoTextSettings;

        private System.Collections.Generic.List<Obnotec.TISIS.Printing.SelectedProgramItem> selectedPrograms;

        private bool printAllProgram;

        private bool printISOCode;

        private bool printToolCatalog;

        private bool printPartInfo;

        private System.Drawing.Printing.PrinterSettings printerSettings;

        private bool isoCodeColors;

        private bool isoCodeComments;

        private bool printToolPosition;

        private bool printFilePath;

        private bool isoTimeColumn;

        private bool isoMainLoop;

        private bool isoWorkingFeed;

        private bool isoLineNumber;

        private bool printOperationPlan;

        private bool operationPlanWithoutOpTitle;

        private bool operationPlanDetails;

        private bool printSuccessionGraph;

        private bool printPartVariables;

        private bool printFileName;

        private bool printToolComment;

        private bool printToolGeometries;

        private Uri printLogoPath;

        private double printLogoHeight;

        private bool isISOPart;

        /// <summary>
        /// Backing delegate of PropertyChanged. It is swapped only through
        /// Interlocked.CompareExchange in the event accessors.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        public PrintConfiguration()
        {
            // These fields are written directly, so no notice is raised for them. The later
            // property setters do raise notices, but no handler can be attached while the
            // constructor runs, so those notices reach nobody.
            this.printFileName = false;
            // The list must exist before PrintAllProgram's setter or InitSelectedPrograms iterates
            // it.
            this.selectedPrograms = new System.Collections.Generic.List<Obnotec.TISIS.Printing.SelectedProgramItem>();
            this.printAllProgram = false;
            this.printLogoPath = PrintConfiguration.DefaultLogoPath;
            this.printLogoHeight = DefaultLogoHeight;
            this.PrintPartInfo = true;
            this.PrintToolCatalog = true;
            this.PrintToolPosition = true;
            this.PrintToolComment = true;
            this.PrintToolGeometries = true;
            this.PrintISOCode = true;
            this.ISOCodeColors = true;
            this.ISOCodeComments = true;
            this.ISOLineNumber = true;
            this.ISOMainLoop = true;
            this.ISOTimeColumn = true;
            this.ISOWorkingFeed = true;
            this.PrintFilePath = true;
            this.PrintOperationPlan = true;
            this.OperationPlanDetails = true;
            this.OperationPlanWithoutOpTitle = true;
            this.PrintSuccessionGraph = true;
            this.PrintPartVariables = true;
            // IsISOPart's setter raises no notice, so this line differs from its neighbours only
            // in that respect.
            this.IsISOPart = true;
            this.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
        }

        /// <summary>
        /// Static fields are initialised before any instance constructor runs, so the constructor
        /// can read this field even though it is declared below it.
        /// </summary>
        private static readonly Uri DefaultLogoPath = new Uri("pack://application:,,,/Assets/logo.meta/geometric-tisis-ConvertImage-3746053-resi" +
                "ze-350.png");

        public TextEditorSettings ISOTextSettings
        {
            get
            {
                return this.isoTextSettings;
            }

            set
            {
                this.isoTextSettings = value;
            }
        }

        public System.Collections.Generic.List<Obnotec.TISIS.Printing.SelectedProgramItem> SelectedPrograms
        {
            get
            {
                return this.selectedPrograms;
            }

            set
            {
                this.selectedPrograms = value;
                // Replacing the list here does not subscribe its items to
                // FileItem_propertyChanged. Only InitSelectedPrograms forwards item changes.
                this.OnPropertyChanged("SelectedPrograms");
            }
        }

        public bool PrintFileName
        {
            get
            {
                return this.printFileName;
            }

            set
            {
                this.printFileName = value;
                this.OnPropertyChanged("PrintFileName");
            }
        }

        public bool PrintAllProgram
        {
            get
            {
                return this.printAllProgram;
            }

            set
            {
                this.printAllProgram = value;
                // Pushes the flag onto every item currently in the list. A null list assigned
                // through SelectedPrograms makes this loop throw a NullReferenceException.
                foreach (SelectedProgramItem program in SelectedPrograms)
                {
                    program.IsSelectedForPrint = this.printAllProgram;
                }

                this.OnPropertyChanged("PrintAllProgram");
            }
        }

        public double PrintLogoHeight
        {
            get
            {
                return this.printLogoHeight;
            }

            set
            {
                // Accepts only values above 150 and up to 350. Any other value becomes 150. For
                // example, 200 stays 200, 350 stays 350, 150 becomes 150, and 400 also becomes
                // 150.
                if (value > 350 || value <= MinLogoHeight)
                {
                    this.printLogoHeight = MinLogoHeight;
                }
                else
                {
                    this.printLogoHeight = value;
                }

                // Raised on every assignment, including one that leaves the value unchanged. The
                // same holds for the other setters.
                this.OnPropertyChanged("PrintLogoHeight");
            }
        }

        public Uri PrintLogoPath
        {
            get
            {
                return this.printLogoPath;
            }

            set
            {
                this.printLogoPath = value;
                this.OnPropertyChanged("PrintLogoPath");
            }
        }

        public bool PrintPartInfo
        {
            get
            {
                return this.printPartInfo;
            }

            set
            {
                this.printPartInfo = value;
                this.OnPropertyChanged("PrintPartInfo");
            }
        }

        public bool PrintToolCatalog
        {
            get
            {
                return this.printToolCatalog;
            }

            set
            {
                this.printToolCatalog = value;
                this.OnPropertyChanged("PrintToolCatalog");
            }
        }

        public bool PrintToolPosition
        {
            get
            {
                return this.printToolPosition;
            }

            set
            {
                this.printToolPosition = value;
                this.OnPropertyChanged("PrintToolPosition");
            }
        }

        public bool PrintToolComment
        {
            get
            {
                return this.printToolComment;
            }

            set
            {
                this.printToolComment = value;
                this.OnPropertyChanged("PrintToolComment");
            }
        }

        public bool PrintToolGeometries
        {
            get
            {
                return this.printToolGeometries;
            }

            set
            {
                this.printToolGeometries = value;
                this.OnPropertyChanged("PrintToolGeometries");
            }
        }

        public System.Drawing.Printing.PrinterSettings PrinterSettings
        {
            get
            {
                return this.printerSettings;
            }

            set
            {
                this.printerSettings = value;
                this.OnPropertyChanged("PrinterSettings");
            }
        }

        /// <summary>The print helper's names for the ISO code options and the logo of this configuration.</summary>
        public bool LineNumbersDisplayed
        {
            // Like the other aliases below, this one reads the underlying property on each call
            // and raises no notice under its own name. A view bound to the alias name gets no
            // PropertyChanged, because the setters raise the underlying name.
            get { return this.ISOLineNumber; }
        }

        public bool IncludeComments
        {
            get { return this.ISOCodeComments; }
        }

        public bool SyntaxColorInPrint
        {
            get { return this.ISOCodeColors; }
        }

        public bool PrintToolPositioner
        {
            get { return this.PrintToolPosition; }
        }

        public double LogoHeight
        {
            get { return this.PrintLogoHeight; }
        }

        public Uri LogoUri
        {
            get { return this.PrintLogoPath; }
            // Goes through PrintLogoPath, so listeners receive a "PrintLogoPath" notice rather
            // than one for "LogoUri".
            set { this.PrintLogoPath = value; }
        }

        /// <summary>The printer settings of the part print (PrintPartDialog's name for <see cref="PrinterSettings"/>).</summary>
        public System.Drawing.Printing.PrinterSettings PrintPartSettings
        {
            get
            {
                return this.PrinterSettings;
            }

            set
            {
                // Goes through PrinterSettings, so the notice carries the name "PrinterSettings".
                this.PrinterSettings = value;
            }
        }

        public bool PrintISOCode
        {
            get
            {
                return this.printISOCode;
            }

            set
            {
                this.printISOCode = value;
                this.OnPropertyChanged("PrintISOCode");
            }
        }

        public bool ISOCodeColors
        {
            get
            {
                return this.isoCodeColors;
            }

            set
            {
                this.isoCodeColors = value;
                this.OnPropertyChanged("ISOCodeColors");
            }
        }

        public bool ISOCodeComments
        {
            get
            {
                return this.isoCodeComments;
            }

            set
            {
                this.isoCodeComments = value;
                this.OnPropertyChanged("ISOCodeComments");
            }
        }

        public bool ISOLineNumber
        {
            get
            {
                return this.isoLineNumber;
            }

            set
            {
                this.isoLineNumber = value;
                this.OnPropertyChanged("ISOLineNumber");
            }
        }

        public bool ISOMainLoop
        {
            get
            {
                return this.isoMainLoop;
            }

            set
            {
                this.isoMainLoop = value;
                this.OnPropertyChanged("ISOMainLoop");
            }
        }

        public bool ISOTimeColumn
        {
            get
            {
                return this.isoTimeColumn;
            }

            set
            {
                this.isoTimeColumn = value;
                this.OnPropertyChanged("ISOTimeColumn");
            }
        }

        public bool ISOWorkingFeed
        {
            get
            {
                return this.isoWorkingFeed;
            }

            set
            {
                this.isoWorkingFeed = value;
                this.OnPropertyChanged("ISOWorkingFeed");
            }
        }

        public bool PrintFilePath
        {
            get
            {
                return this.printFilePath;
            }

            set
            {
                this.printFilePath = value;
                this.OnPropertyChanged("PrintFilePath");
            }
        }

        public bool PrintOperationPlan
        {
            get
            {
                return this.printOperationPlan;
            }

            set
            {
                this.printOperationPlan = value;
                this.OnPropertyChanged("PrintOperationPlan");
            }
        }

        public bool OperationPlanDetails
        {
            get
            {
                return this.operationPlanDetails;
            }

            set
            {
                this.operationPlanDetails = value;
                this.OnPropertyChanged("OperationPlanDetails");
            }
        }

        public bool OperationPlanWithoutOpTitle
        {
            get
            {
                return this.operationPlanWithoutOpTitle;
            }

            set
            {
                this.operationPlanWithoutOpTitle = value;
                this.OnPropertyChanged("OperationPlanWithoutOpTitle");
            }
        }

        public bool PrintSuccessionGraph
        {
            get
            {
                return this.printSuccessionGraph;
            }

            set
            {
                this.printSuccessionGraph = value;
                this.OnPropertyChanged("PrintSuccessionGraph");
            }
        }

        public bool PrintPartVariables
        {
            get
            {
                return this.printPartVariables;
            }

            set
            {
                this.printPartVariables = value;
                this.OnPropertyChanged("PrintPartVariables");
            }
        }

        public bool IsISOPart
        {
            get
            {
                return this.isISOPart;
            }

            set
            {
                // Unlike the other setters, this one raises no PropertyChanged, so bound views do
                // not see the change.
                this.isISOPart = value;
            }
        }

        public void InitSelectedPrograms(List<Program> _Programs)
        {
            // Detaches the handler from the old items so that they no longer forward notices once
            // they are dropped. Removing a handler that was never attached, as with items assigned
            // through the SelectedPrograms setter, leaves the invocation list unchanged.
            if (SelectedPrograms != null)
            {
                foreach (SelectedProgramItem program in SelectedPrograms)
                {
                    program.PropertyChanged -= FileItem_propertyChanged;
                }
            }

            // The field is replaced directly; a SelectedPrograms notice is raised once the new list
            // is filled, so bound views show the new programs.
            this.selectedPrograms = new System.Collections.Generic.List<Obnotec.TISIS.Printing.SelectedProgramItem>();
            // A null _Programs throws here. An empty list yields an empty selection with a single
            // notice.
            foreach (Program p in _Programs)
            {
                var _FileItem = new SelectedProgramItem();
                _FileItem.Program = p;
                // Each item starts unselected, whatever PrintAllProgram currently holds. For
                // example, three programs give three unselected items.
                _FileItem.IsSelectedForPrint = false;
                var selectedProgram = _FileItem;
                // The handler is attached only after IsSelectedForPrint is set, so building the
                // list forwards no per-item notices. Only the single notice after the loop is
                // raised.
                selectedProgram.PropertyChanged += FileItem_propertyChanged;
                SelectedPrograms.Add(selectedProgram);
            }

            this.OnPropertyChanged("SelectedPrograms");
        }

        public void ResetLogo()
        {
            // Both assignments go through the properties, so listeners get one "PrintLogoPath"
            // notice and one "PrintLogoHeight" notice.
            this.PrintLogoPath = PrintConfiguration.DefaultLogoPath;
            this.PrintLogoHeight = DefaultLogoHeight;
        }

        /// <summary>
        /// Turns any property change on an item into a change of the whole list. Bindings to
        /// SelectedPrograms therefore refresh when, for example, an item's selection flag changes.
        /// </summary>
        private void FileItem_propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("SelectedPrograms");
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free add: the accessor reads the current delegate, builds a combined delegate
            // and swaps it in only if the field still holds what was read. If another thread
            // changed the field in between, CompareExchange returns the newer delegate and the
            // loop retries with it. Delegate.Combine with a null first argument just returns the
            // new handler.
            add
            {
                PropertyChangedEventHandler expected;
                PropertyChangedEventHandler current = this.propertyChanged;
                do
                {
                    expected = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, combined, expected);
                }
                while (current != (object)expected);
            }

            remove
            {
                // Same retry scheme as add. Delegate.Remove drops the last occurrence of the
                // handler. It returns the list unchanged if the handler is absent, and returns
                // null once the last handler is removed.
                PropertyChangedEventHandler expected;
                PropertyChangedEventHandler current = this.propertyChanged;
                do
                {
                    expected = current;
                    PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, reduced, expected);
                }
                while (current != (object)expected);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the field to a local means that a concurrent remove setting it to null
            // between the check and the call cannot cause a NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if (propertyChanged != null)
            {
                // When the method is called with no argument, CallerMemberName supplies the name
                // of the calling member. Every call here passes an explicit name instead.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
