using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Obnotec.TISIS.Localization;
using TISIS.UserRights.Data.Groups;
using TISIS.UserRights.Managers;

namespace Obnotec.TISIS.Controls.UserRights.ValidationRules
{
  /// <summary>
  /// Classe de validation des noms de groupes utilisateurs.
  /// </summary>
  public class GroupNameValidationRule : ValidationRule
  {
    #region Fields
        private bool mIsFirstExecute;

    #endregion // Fields

    #region Constructors

    public GroupNameValidationRule()
    {
      mIsFirstExecute = (true);
    }

    #endregion // Constructors

    /// <summary>
    /// Same two checks as for users, run against the group list. "Admin" and "admin" count as
    /// different names because the comparison is exact.
    /// </summary>
    public override ValidationResult Validate( object _Value, CultureInfo _CultureInfo )
    {
      //1ère passe
      if( mIsFirstExecute )
      {
        // The first call always passes, even for an empty name. The flag then stays false for the
        // life of this instance.
        mIsFirstExecute = false;
        return new ValidationResult( true, "" );
      }

      //2ème passe.
      //Conversion de la valeur en chaîne
      String groupName = Convert.ToString( _Value );

      ///Analyse 1: Groupname null ou vide. None return
      if( String.IsNullOrEmpty( groupName ) )
        return new ValidationResult( false, LocalizationManager.GetString( "DatabaseElement_Rule_Empty" , true ) );

      ///Analyse 2: existence doublon des Groupnames
      if( UserRightsManager.Instance.Groups.Any(g => g.Name == groupName) )
        return new ValidationResult( false, LocalizationManager.GetString( "DatabaseElement_Rule_AlreadyUsed" , true ) );

      // Reached only when the name is non-empty and matches no group name.
      return new ValidationResult( true, "" );
    }
  }
}
