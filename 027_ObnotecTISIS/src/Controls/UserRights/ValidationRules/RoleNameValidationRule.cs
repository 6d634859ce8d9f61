using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Obnotec.TISIS.Localization;
using TISIS.UserRights.Data.Roles;
using TISIS.UserRights.Managers;

namespace Obnotec.TISIS.Controls.UserRights.ValidationRules
{
  /// <summary>
  /// Classe de validation des noms de rôle utilisateurs.
  /// </summary>
  public class RoleNameValidationRule : ValidationRule
  {
    #region Fields

    private bool mIsFirstExecute;

    #endregion // Fields

    #region Constructors

    public RoleNameValidationRule()
    {
      mIsFirstExecute = (true);
    }

    #endregion // Constructors

    /// <summary>
    /// The duplicate check matches either a role's stored name or its translation. If a role "R1"
    /// translates to "Operator", both "R1" and "Operator" are refused.
    /// </summary>
    public override ValidationResult Validate( object _Value, CultureInfo _CultureInfo )
    {
      //1ère passe
      if( mIsFirstExecute )
      {
        // The first call on this instance passes unconditionally. All later calls validate.
        mIsFirstExecute = false;
        return new ValidationResult( true, "" );
      }

      //2ème passe.
      //Conversion de la valeur en chaîne
      String roleName = Convert.ToString( _Value );

      ///Analyse 1: Rolename null ou vide. None return
      if( String.IsNullOrEmpty( roleName ) )
        return new ValidationResult( false, LocalizationManager.GetString( "DatabaseElement_Rule_Empty" , true ) );

      ///Analyse 2: existence doublon des Rolenames (nom brut ou traduit)
      if( UserRightsManager.Instance.Roles.Any(r => r.Name == roleName || LocalizationManager.GetString( r.Name , true ) == roleName) )
        return new ValidationResult( false, LocalizationManager.GetString( "DatabaseElement_Rule_AlreadyUsed" , true ) );

      return new ValidationResult( true, "" );
    }
  }
}
