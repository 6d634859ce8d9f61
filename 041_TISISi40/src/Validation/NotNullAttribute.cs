/*
 * Validation attribute that fails only on a null value, with a localized message tied to the
 * member.
 */
using System.ComponentModel.DataAnnotations;
using Obnotec.TISIS.Localization;

namespace TISIS.i40.Validation
{
    public class NotNullAttribute : ValidationAttribute
    {
        public NotNullAttribute( string _ErrorMessage = "" )
            : base( _ErrorMessage )
        {
        }

        protected override ValidationResult IsValid( object _Value, ValidationContext _ValidationContext )
        {
            if( _Value != null )
            {
                return ValidationResult.Success;
            }

            // The message text is looked up by key each time the check fails.
            return new ValidationResult( LocalizationManager.GetLocalizedString( "Validation.NotNull.DefaultMessage", true ), new[] { _ValidationContext.MemberName } );
        }
    }
}
