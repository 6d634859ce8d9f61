/*
 * Validation attribute that passes when the folder containing the given path exists.
 */
using System.ComponentModel.DataAnnotations;
using System.IO;
using Obnotec.TISIS.Localization;

namespace TISIS.i40.Validation
{
    public class ExistingFolderAttribute : ValidationAttribute
    {
        public ExistingFolderAttribute( string _ErrorMessage = "" )
            : base( _ErrorMessage )
        {
        }

        protected override ValidationResult IsValid( object _Value, ValidationContext _ValidationContext )
        {
            try
            {
                // The parent of the value is checked, e.g. "C:\data\file.db" needs "C:\data"; a
                // null value gives a null directory and fails, and exceptions from a malformed
                // path are caught and also fail.
                if( Directory.Exists( Path.GetDirectoryName( (string) _Value ) ) )
                {
                    return ValidationResult.Success;
                }
            }
            catch( System.Exception )
            {
            }

            // The localized message gets the value as its argument and is tied to the validated
            // member name.
            return new ValidationResult( string.Format( LocalizationManager.GetLocalizedString( "Validation.ExistingDirectory.InvalidDirectory", true ), (string)_Value ), new[] { _ValidationContext.MemberName } );
        }
    }
}
