/*
 * Models a support package that holds an image buffer, an info record, a package type, and
 * trackable lists of tool supports and language files. Each property setter stores the new value
 * and passes the old and new values to RaisePropertyChanged. The two list setters also make this
 * package the owner of the assigned list. InitializeTrackable attaches the base tracking to a
 * command manager and reasserts ownership of the child objects. Clone copies the package by
 * cloning each child, and InitializeLanguages fills the language list once, from the language
 * enum.
 */
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Package.Model
{
    using System;
    using Obnotec.TISIS.CommandManager;
    using Obnotec.TISIS.Localization.Data;
    using Obnotec.TISIS.Localization.Data.Serialization;

    public partial class SupportPackage : TrackableBase, ICloneable
    {
        #region Fields
        #region Tracking
        ObservableTrackableCollection<ToolSupport> toolSupports;

        /// <summary>
        /// Backing store for ImageBytes; the constructor starts it as a zero-filled buffer of fixed
        /// length.
        /// </summary>
        byte[] imateBytes;

        /// <summary>
        /// Calls the base first, then sets this package as owner of the tool list, the info record
        /// and the language list; the InfoPackage setter does not set ownership, so this is the
        /// only place shown where the info record gets it.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);

            ObservableHelper.UpgradeOwnership(ToolSupports, this);
            ObservableHelper.UpgradeOwnership(InfoPackage, this);
            // LanguageFiles stays null after construction until InitializeLanguages or a setter
            // assigns it.
            ObservableHelper.UpgradeOwnership(LanguageFiles, this);
        }
        #endregion
        #endregion

        /// <summary>
        /// Assigns through the properties, so each starting value also goes through
        /// RaisePropertyChanged, and the new tool list gets its owner from its setter.
        /// </summary>
        public SupportPackage()
        {
            ToolSupports = new ObservableTrackableCollection<ToolSupport>();
            ImageBytes = new byte[388];
            InfoPackage = new InfoPackage();
        }

        public object Clone()
        {
            // Starts from a fresh instance, so the clone gets its own empty tool list from the
            // constructor before tools are added below.
            SupportPackage package = new SupportPackage();

            package.InfoPackage = (InfoPackage)this.InfoPackage.Clone();
            package.TspkType = this.TspkType;
            SupportPackage fp = package;

            // The clone always gets a non-null language list, even when this package has none, so
            // calling InitializeLanguages on the clone does nothing.
            fp.LanguageFiles = new ObservableTrackableCollection<LanguageFile>();
            // Copies into a new array of the same length so the two packages do not share image
            // bytes; ImageBytes must be non-null here, as must InfoPackage above.
            fp.ImageBytes = new byte[this.ImageBytes.Length];
            Array.Copy(this.ImageBytes, fp.ImageBytes, this.ImageBytes.Length);

            // Each tool and language file is cloned by its own Clone and added in source order.
            foreach (var tool in ToolSupports)
                fp.ToolSupports.Add((ToolSupport)tool.Clone());

            if (LanguageFiles != null)
                foreach (var langFile in LanguageFiles)
                    fp.LanguageFiles.Add((LanguageFile)langFile.Clone());

            return fp;
        }

        /// <summary>
        /// Inicializar las versiones de todos los lenguajes
        /// </summary>
        public void InitializeLanguages()
        {
            // Runs only while the list is null; an existing list, even an empty one, is left as it
            // is.
            if (LanguageFiles == null)
            {
                LanguageFiles = new ObservableTrackableCollection<LanguageFile>();
                // Creates one LanguageFile per declared enum member, in GetEnumValues order, with
                // LCID set to the member's numeric value; for example, a member with value 10
                // gives a file whose LCID is 10.
                foreach (var enumValueLanguage in typeof(EnumLanguageType).GetEnumValues())
                {
                    LanguageFile newLanguageFile = new LanguageFile();
                    newLanguageFile.LCID = (int)enumValueLanguage;
                    LanguageFiles.Add(newLanguageFile);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Obtiene o establece la lista de herramientas soportadas.
        /// </summary>
        /// <value>
        /// Lista de herramientas soportadas.
        /// </value>
        public ObservableTrackableCollection<ToolSupport> ToolSupports
        {
            get { return toolSupports; }
            set
            {
                // Keeps the previous list so the change notification carries both the old and the
                // new value.
                var oldValue = this.toolSupports;
                toolSupports = value;
                // Makes this package the owner of the newly assigned list before the change is
                // raised.
                ObservableHelper.UpgradeOwnership(toolSupports, this);
                this.RaisePropertyChanged(() => this.ToolSupports, oldValue, value);
            }
        }

        /// <summary>
        /// Obtiene o establece los bytes de la imagen.
        /// </summary>
        /// <value>
        /// Bytes de la imagen.
        /// </value>
        public byte[] ImageBytes
        {
            get { return imateBytes; }
            set
            {
                var oldValue = this.imateBytes;
                imateBytes = value;
                this.RaisePropertyChanged(() => this.ImageBytes, oldValue, value);
            }
        }

        private InfoPackage infoPackage;

        /// <summary>
        /// Obtiene o establece el valor de InfoPackage.
        /// </summary>
        /// <value>
        /// Valor de InfoPackage.
        /// </value>
        public InfoPackage InfoPackage
        {
            get { return infoPackage; }
            set
            {
                var oldValue = this.infoPackage;
                infoPackage = value;
                this.RaisePropertyChanged(() => this.InfoPackage, oldValue, value);
            }
        }

        private ObservableTrackableCollection<LanguageFile> languageFiles;
        private EnumTspkType tspkType;

        /// <summary>
        /// Obtiene o establece el valor de languageFiles.
        /// </summary>
        /// <value>
        /// Valor de languageFiles.
        /// </value>
        public ObservableTrackableCollection<LanguageFile> LanguageFiles
        {
            get { return languageFiles; }
            set
            {
                var oldValue = this.languageFiles;
                languageFiles = value;
                // Same pattern as ToolSupports: ownership moves to this package before listeners
                // are told of the change.
                ObservableHelper.UpgradeOwnership(languageFiles, this);
                this.RaisePropertyChanged(() => this.LanguageFiles, oldValue, value);
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de paquete.
        /// </summary>
        /// <value>
        /// Tipo de paquete.
        /// </value>
        public EnumTspkType TspkType
        {
            get { return tspkType; }
            set
            {
                var oldValue = this.tspkType;
                tspkType = value;
                this.RaisePropertyChanged(() => this.TspkType, oldValue, value);
            }
        }

        #endregion
    }
}
