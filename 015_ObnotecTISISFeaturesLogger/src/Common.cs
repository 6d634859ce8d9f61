/*
 * Defines the list of feature names and the record type that the features tracker keeps for each
 * project, version and feature until it sends it to the server. The tracker creates one FeatureLog
 * per key and afterwards changes only its Counter, through the internal setter.
 */
using System;
using System.ServiceModel;
using SolroTro.ServiceInterface;
using ObnotecFeaturesServiceInterface;
using ObnotecFeaturesServiceInterface.ServiceProxy;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace Obnotec.TISIS.FeaturesLogger
{
    /// <summary>
    /// Each member names a feature a program can report. The enum has no explicit values, so
    /// Started is 0 and each later member is one more in declaration order; inserting a member
    /// shifts the value of every member after it.
    /// </summary>
    public enum EnumFeatureType
    {
        Started,
        SuccessionCheckError,
        DocumentSave,
        DocumentSaveAs,
        DocumentTransfer,
        DocumentNewPart,
        DocumentClose,
        DocumentRetrieve,
        DocumentActivate,
        PartialCalculation,
        AddToolCatalog,
        ManageSubprogram,
        SucessionNewProgram,
        EditInputDialog,
        FillVariable,
        ExportMovement,
        Assistant,
        InstallTSPK,
        SupportManagement,
        Normalize,
        AdvancedNormalize,
        TTFTXOpen,
        ExportCurrentProgram,
        PartOpen,
        SynchronizationDisabled,
        SubprogramOpen,
        SubprogramNew,
        PartManagement,
        PartNew,
        TISIS_Help,
        OpenArticleCatalogue,
        OpenZoneCatalogue,
        RetrieveProgram,
        Settings,
        About,
        CommandDocumentSave,
        CommandDocumentUndo,
        CommandDocumentRedo,
        CommandDocumentTransfert,
        Help,
        TISIS_Compare,
        ShowTime,
        ShowEnergyOptimization,
        FindAndReplace,
        OpenLibrary,
        EditionCopy,
        EditionCut,
        EditionPaste,
        EditionRenumber,
        Comment,
        TableGeneration,
        ApplyGeometry,
        Uncomment,
        SaveTemplate,
        ProductionGrouping,
        ISOLightOpen,
        MachineLightGrouping,
        ShowOnlyUserProgram,
        FullHelp,
        ShowBottomPane,
        ISOCreator,
        SuccessionRestore,
        OperationMarker,
        MachineGroupMonitoring,
        MachineMonitoring,
        CollapseAllArticles,
        ExpandAllArticles,
        Monitoring,
        MinimizeView,
        AddToolArticle,
        Plot2D,
        UserRight,
        Ended,
        TISIS_Net,
        Presetting,
        GeometryOneLevel,
        ActivationModification,
        AdvancedGantt,
        News,
        Notification,
        Language,
    }

    /// <summary>
    /// Internal to this assembly. The tracker stores one per cache key and sends its fields either
    /// as one service call or as one line of the fallback file.
    /// </summary>
    class FeatureLog
    {
        public string Client { get; internal set; }
        public string Hardware { get; internal set; }
        public string Project { get; internal set; }
        public string Version { get; internal set; }
        public string Feature { get; internal set; }
        /// <summary>
        /// Usage count gathered since the last save. The tracker adds to it with += instead of
        /// replacing the record, and writes it to the fallback file as a decimal number.
        /// </summary>
        public int Counter { get; internal set; }

        /// <summary>
        /// The parameters follow the same order as the first six fields of a fallback file line,
        /// from client first to counter last.
        /// </summary>
        public FeatureLog(string _Client, string _Hardware, string _Project, string _Version, string _Feature, int _Counter)
        {
            this.Client  = _Client;
            this.Project = _Project;
            this.Version = _Version;
            this.Feature = _Feature;
            this.Counter = _Counter;
            this.Hardware = _Hardware;
        }
    }

}
