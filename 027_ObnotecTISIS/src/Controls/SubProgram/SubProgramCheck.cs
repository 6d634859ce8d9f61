/*
 * Pairs a subprogram with a checked flag and formats it as a display name. The constructor creates
 * an empty subprogram so Name has one to read before any is assigned.
 */
using Obnotec.TISIS.Controls.SubProgramManagement;

namespace Obnotec.TISIS.Controls.SubProgram
{
  public class SubProgramCheck
  {
    #region Variables
    private SubProgramManagement.SubProgram _SubProgram;
    private bool _IsChecked;
    #endregion

    #region Get/Set
    public SubProgramManagement.SubProgram SubProgram
    {
      get => _SubProgram;
      set => _SubProgram = value;
    }

    public bool IsChecked
    {
      get => _IsChecked;
      set => _IsChecked = value;
    }

    /// <summary>
    /// For example, number 12 with comment "Drill" gives "12 - Drill".
    /// </summary>
    public string Name => string.Format("{0} - {1}", _SubProgram.Number, _SubProgram.Comment);

    #endregion

    #region Constructeur
    public SubProgramCheck()
    {
      _SubProgram = new SubProgramManagement.SubProgram();
    }
    #endregion
  }
}
