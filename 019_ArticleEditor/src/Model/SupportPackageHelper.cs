/*
 * Builds and localizes support packages. CreateSupportPackage fills the info block, adds one
 * ToolSupport for the machine type and loads the default tool holder image. It then generates the
 * localized name, description and usage keys, adding an empty entry for each key to the package's
 * language files. CopyToolSupportTranslations later copies translated text from the first tool
 * support's description key to the package description key.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.TISIS.Package.Model;

namespace ArticleEditor.Model
{
    public class SupportPackageHelper
    {
        /// <summary>
        /// Creates the support package with the given machine type and machine subtype.
        /// </summary>
        /// <param name="_MachineType">Type of the machine.</param>
        /// <param name="_MachineSubType">Type of the machine sub.</param>
        public static SupportPackage CreateSupportPackage(EnumMachineType _MachineType, EnumMachineSubtype _MachineSubType)
        {
            SupportPackage lPackage = new SupportPackage();
            // The machine type is added to a list of machine types, while the subtype is a single
            // value.
            lPackage.InfoPackage.MachineTypes.Add(_MachineType);
            lPackage.InfoPackage.MachineSubType = _MachineSubType;
            lPackage.InfoPackage.CreationDate = DateTime.Now;
            lPackage.InfoPackage.SupportNumber = 0;
            lPackage.InfoPackage.TspkType = Obnotec.TISIS.Package.Model.EnumTspkType.Obnotec;
            // The ToolSupport must exist before CreateLocalizedStrings runs. That method reads the
            // machine type from ToolSupports[0] and returns early when the list is empty.
            lPackage.ToolSupports.Add(new ToolSupport()
            {
                MachineType = _MachineType
            });
            SetDefaultToolHolderImage(lPackage);
            // The languages are initialized before the keys are generated, because the keys are
            // added by iterating LanguageFiles.
            lPackage.InitializeLanguages();
            CreateLocalizedStrings(lPackage);
            return lPackage;
        }
        /// <summary>
        /// Sets the default tool holder image.
        /// </summary>
        /// <param name="_SupportPackage">The support package.</param>
        public static void SetDefaultToolHolderImage(SupportPackage _SupportPackage)
        {
            // Reads the image from the application's resource stream and re-encodes it in its own
            // raw format into ImageBytes.
            System.Drawing.Image lImage = System.Drawing.Image.FromStream(Application.GetResourceStream(new Uri(@"Images\default_toolholder.jpg", UriKind.Relative)).Stream);
            MemoryStream lMemoryStream = new MemoryStream();
            lImage.Save(lMemoryStream, lImage.RawFormat);
            _SupportPackage.ImageBytes = lMemoryStream.ToArray();
        }
        /// <summary>
        /// Creates the localized strings for a new support package.
        /// </summary>
        /// <param name="_SupportPackage">The support package.</param>
        public static void CreateLocalizedStrings(SupportPackage _SupportPackage)
        {
            if (_SupportPackage.ToolSupports.Count <= 0)
                return;
            EnumMachineType lMachineType = _SupportPackage.ToolSupports[0].MachineType;
            _SupportPackage.InitializeLanguages();
            // Each key is a fixed prefix followed by the machine type, the support number, a fresh
            // Guid and a trailing space, so repeated calls produce distinct keys.
            _SupportPackage.InfoPackage.Description = String.Format("$tls:l7579 {0} {1} {2} ", lMachineType, _SupportPackage.InfoPackage.SupportNumber, Guid.NewGuid());
            AddLocalizedStringToAllLanguageFiles(_SupportPackage, _SupportPackage.InfoPackage.Description);
            _SupportPackage.InfoPackage.Name = String.Format("$tls:l7580 {0} {1} {2} ", lMachineType, _SupportPackage.InfoPackage.SupportNumber, Guid.NewGuid());
            AddLocalizedStringToAllLanguageFiles(_SupportPackage, _SupportPackage.InfoPackage.Name);
            _SupportPackage.InfoPackage.UseInformations = String.Format("$tls:l7581 {0} {1} {2} ", lMachineType, _SupportPackage.InfoPackage.SupportNumber, Guid.NewGuid());
            AddLocalizedStringToAllLanguageFiles(_SupportPackage, _SupportPackage.InfoPackage.UseInformations);
        }

        /// <summary>
        /// Copies the tool-support translations.
        /// </summary>
        /// <param name="_SupportPackage">The support package.</param>
        public static void CopyToolSupportTranslations(SupportPackage _SupportPackage)
        {
            // Reads the first tool support, so the package needs at least one.
            ToolSupport lTS = _SupportPackage.ToolSupports[0];
            if (lTS != null)
            {
                foreach (var lFile in _SupportPackage.LanguageFiles)
                {
                    var lOldDescription = lFile.Strings.FirstOrDefault(_X => _X.Name == lTS.Description);
                    var lNewDescription = lFile.Strings.FirstOrDefault(_X => _X.Name == _SupportPackage.InfoPackage.Description);
                    // Values are copied only in language files that contain both keys; other files
                    // are left unchanged.
                    if (lOldDescription != null && lNewDescription != null)
                    {
                        lNewDescription.Value = lOldDescription.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Adds the localized string to all language files.
        /// </summary>
        /// <param name="_SupportPackage">The support package.</param>
        /// <param name="_StringValue">The string value.</param>
        private static void AddLocalizedStringToAllLanguageFiles(SupportPackage _SupportPackage, string _StringValue)
        {
            foreach (var lFile in _SupportPackage.LanguageFiles)
            {
                // A name already present in the file is skipped, so no duplicate entries are
                // added.
                if (lFile.Strings.FirstOrDefault(_X => _X.Name == _StringValue) == null)
                {
                    Obnotec.TISIS.Localization.Data.Serialization.LocalizedString lString = new Obnotec.TISIS.Localization.Data.Serialization.LocalizedString();
                    lString.Name = _StringValue;
                    lString.NeedReview = false;
                    // New entries start with an empty value and no review flag, waiting for a
                    // translation such as the one CopyToolSupportTranslations copies in.
                    lString.Value = "";

                    lFile.Strings.Add(lString);
                }
            }
        }
    }
}
