using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Obnotec.TISIS.Localization;
using TISIS.UserRights.Data.Users;
using TISIS.UserRights.Managers;

namespace Obnotec.TISIS.Controls.UserRights.ValidationRules
{
  /// <summary>
  /// Classe de validation des noms d'utilisateurs.
  /// </summary>
  public class UserNameValidationRule : ValidationRule
  {
    #region Fields

    /// <summary>
    /// Set by the constructor and cleared on the first Validate call, so only the first call on
    /// each rule instance is skipped.
    /// </summary>
    private bool mIsFirstExecute;

    #endregion // Fields

    #region Constructors

    public UserNameValidationRule()
    {
      mIsFirstExecute = (true);
    }

    #endregion // Constructors

    /// <summary>
    /// Rejects an empty name, then a name equal to an existing user name under ordinal,
    /// case-sensitive comparison. A null value converts to an empty string and is rejected as
    /// empty.
    /// </summary>
    public override ValidationResult Validate( object _Value, CultureInfo _CultureInfo )
    {
      //1ère passe
      if( mIsFirstExecute )
      {
        // Cleared before returning, so every later call runs both checks.
        mIsFirstExecute = false;
        return new ValidationResult( true, "" );
      }

      //2ème passe.
      //Conversion de la valeur en chaîne
      String userName = Convert.ToString( _Value );

      ///Analyse 1: UserName null ou vide. None return
      if( String.IsNullOrEmpty( userName ) )
        return new ValidationResult( false, LocalizationManager.GetString( "DatabaseElement_Rule_Empty" , true ) );

      ///Analyse 2: existence doublon des UserName
      if( UserRightsManager.Instance.Users.Any(ou => ou.Name == userName) )
        return new ValidationResult( false, LocalizationManager.GetString( "DatabaseElement_Rule_AlreadyUsed" , true ) );

      return new ValidationResult( true, "" );
    }
  }
}
