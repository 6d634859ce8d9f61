namespace Obnotec.TISIS.Printing
{
    using System;

    /// <summary>
    /// Contents of a tool catalog print, as the print helper tests them with <see cref="PrintConfiguration.HasFlag"/>.
    /// </summary>
    [Flags]
    public enum PrintConfigurationContent
    {
        None = 0,
        Tools = 1,
        Magazines = 2,
        ToolSystems = 4,
        Pictures = 8,
        Descriptions = 16,
    }

    // The configuration read as a set of flags: each flag stands for the tool print option of the same meaning.
    public partial class PrintConfiguration
    {
        private System.Drawing.Image logoImage;

        /// <summary>The logo image loaded from <see cref="LogoUri"/> (null when the file could not be read).</summary>
        public System.Drawing.Image LogoImage
        {
            get { return this.logoImage; }
            set
            {
                this.logoImage = value;
                this.OnPropertyChanged("LogoImage");
            }
        }

        public const PrintConfigurationContent Tools = PrintConfigurationContent.Tools;

        public const PrintConfigurationContent Magazines = PrintConfigurationContent.Magazines;

        public const PrintConfigurationContent ToolSystems = PrintConfigurationContent.ToolSystems;

        public const PrintConfigurationContent Pictures = PrintConfigurationContent.Pictures;

        public const PrintConfigurationContent Descriptions = PrintConfigurationContent.Descriptions;

        /// <summary>
        /// The selected tool print contents as flags.
        /// </summary>
        public PrintConfigurationContent Content
        {
            get
            {
                PrintConfigurationContent content = PrintConfigurationContent.None;
                if (PrintToolCatalog) content |= Tools;
                if (PrintToolPosition) content |= Magazines;
                if (PrintToolPositioner) content |= ToolSystems;
                if (PrintToolGeometries) content |= Pictures;
                if (PrintToolComment) content |= Descriptions;
                return content;
            }
            set
            {
                // The program print dialog assigns the contents as flags (ProgramDocumentBase.ShowPrintDialog.cs).
                PrintToolCatalog = value.HasFlag(Tools);
                // The tool positioner is printed with the positions (PrintToolPositioner reads PrintToolPosition).
                PrintToolPosition = value.HasFlag(Magazines) || value.HasFlag(ToolSystems);
                PrintToolGeometries = value.HasFlag(Pictures);
                PrintToolComment = value.HasFlag(Descriptions);
            }
        }

        public bool HasFlag(PrintConfigurationContent _Flag)
        {
            return Content.HasFlag(_Flag);
        }

        private bool m_checkForConsistency;

        /// <summary>Whether the print checks the programs' consistency.</summary>
        public bool CheckForConsistency
        {
            get { return this.m_checkForConsistency; }
            set
            {
                this.m_checkForConsistency = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_displayIfInconsistent;

        /// <summary>Whether inconsistencies found are printed.</summary>
        public bool DisplayIfInconsistent
        {
            get { return this.m_displayIfInconsistent; }
            set
            {
                this.m_displayIfInconsistent = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_printEstimatedMachiningTime;

        /// <summary>Whether the estimated machining time is printed.</summary>
        public bool PrintEstimatedMachiningTime
        {
            get { return this.m_printEstimatedMachiningTime; }
            set
            {
                this.m_printEstimatedMachiningTime = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_printEmptyOperations;

        /// <summary>Whether operations without text are printed.</summary>
        public bool PrintEmptyOperations
        {
            get { return this.m_printEmptyOperations; }
            set
            {
                this.m_printEmptyOperations = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_printGeneratedProgramNames;

        /// <summary>Whether the names of generated programs are printed.</summary>
        public bool PrintGeneratedProgramNames
        {
            get { return this.m_printGeneratedProgramNames; }
            set
            {
                this.m_printGeneratedProgramNames = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_printInspectionSheetHeader;

        /// <summary>Whether the inspection sheet header is printed.</summary>
        public bool PrintInspectionSheetHeader
        {
            get { return this.m_printInspectionSheetHeader; }
            set
            {
                this.m_printInspectionSheetHeader = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_printOperationSheetHeader;

        /// <summary>Whether the operation sheet header is printed.</summary>
        public bool PrintOperationSheetHeader
        {
            get { return this.m_printOperationSheetHeader; }
            set
            {
                this.m_printOperationSheetHeader = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_printProgramSheet;

        /// <summary>Whether the program sheet is printed.</summary>
        public bool PrintProgramSheet
        {
            get { return this.m_printProgramSheet; }
            set
            {
                this.m_printProgramSheet = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_printProgramSheetHeader;

        /// <summary>Whether the program sheet header is printed.</summary>
        public bool PrintProgramSheetHeader
        {
            get { return this.m_printProgramSheetHeader; }
            set
            {
                this.m_printProgramSheetHeader = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_printProcessOptimizerResults;

        /// <summary>Whether the process optimizer results are printed.</summary>
        public bool PrintProcessOptimizerResults
        {
            get { return this.m_printProcessOptimizerResults; }
            set
            {
                this.m_printProcessOptimizerResults = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_isConfidential;

        /// <summary>Whether the print is marked confidential.</summary>
        public bool IsConfidential
        {
            get { return this.m_isConfidential; }
            set
            {
                this.m_isConfidential = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_isMultilingual;

        /// <summary>Whether the print is multilingual.</summary>
        public bool IsMultilingual
        {
            get { return this.m_isMultilingual; }
            set
            {
                this.m_isMultilingual = value;
                this.OnPropertyChanged();
            }
        }

        private bool m_fillLineOnMultilingualPage;

        /// <summary>Whether lines are filled on multilingual pages.</summary>
        public bool FillLineOnMultilingualPage
        {
            get { return this.m_fillLineOnMultilingualPage; }
            set
            {
                this.m_fillLineOnMultilingualPage = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>The part variables option under the print helper's name.</summary>
        public bool PartParameterDisplayed
        {
            get { return this.PrintPartVariables; }
            set { this.PrintPartVariables = value; }
        }

        /// <summary>The tool catalog option under the print helper's name.</summary>
        public bool IncludeTools
        {
            get { return this.PrintToolCatalog; }
            set { this.PrintToolCatalog = value; }
        }

        /// <summary>The ISO code option under the print helper's name.</summary>
        public bool PrintProgram
        {
            get { return this.PrintISOCode; }
            set { this.PrintISOCode = value; }
        }
    }
}
