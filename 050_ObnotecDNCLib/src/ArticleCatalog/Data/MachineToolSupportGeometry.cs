/*
 * Stores a free-text comment and X, Y and Z geometry values as doubles. Every setter reports the
 * property name with its old and new value through PropertyHasChanged.
 */
using Obnotec.TISIS.CommandManager;



namespace Obnotec.DNCLib.ArticleCatalog.Data
{
  public partial class MachineToolSupportGeometry : TrackableBase
  {

    #region Constructors

    public MachineToolSupportGeometry():base()
    {
      // The comment starts as an empty string rather than null, and all three axes start at zero.
      // Each value is set through its setter, so every initial value is reported as a change as
      // well.
      this.Comment = "";
      this.XGeometry = 0.0;
      this.YGeometry = 0.0;
      this.ZGeometry = 0.0;
    }

    #endregion


    #region Comment

    private string m_Comment;

    public string Comment
    {
      get
      {
        return this.m_Comment;
      }      
      set
      {
        var oldValue = this.m_Comment;
        this.m_Comment = value;
        this.PropertyHasChanged(nameof(this.Comment), oldValue, value);                
      }
    }

    #endregion


    #region XGeometry

    private double m_XGeometry;

    public double XGeometry
    {
      get
      {
        return this.m_XGeometry;
      }      
      set
      {
        // The prior value is captured before the assignment, so the change notification carries
        // both the old and the new number.
        double oldValue = this.m_XGeometry;
        this.m_XGeometry = value;
        this.PropertyHasChanged(nameof(this.XGeometry), oldValue, value);                
      }
    }

    #endregion


    #region YGeometry

    private double m_YGeometry;

    public double YGeometry
    {
      get
      {
        return this.m_YGeometry;
      }      
      set
      {
        var oldValue = this.m_YGeometry;
        this.m_YGeometry = value;
        this.PropertyHasChanged(nameof(this.YGeometry), oldValue, value);                
      }
    }

    #endregion


    #region ZGeometry

    private double m_ZGeometry;

    public double ZGeometry
    {
      get
      {
        return this.m_ZGeometry;
      }      
      set
      {
        var oldValue = this.m_ZGeometry;
        this.m_ZGeometry = value;
        this.PropertyHasChanged(nameof(this.ZGeometry), oldValue, value);                
      }
    }

    #endregion


  }

}
