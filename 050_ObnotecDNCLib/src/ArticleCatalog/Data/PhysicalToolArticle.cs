/*
 * Represents a physical tool article with an integer identifier and a collection of Position
 * entries. Setters report old and new values through PropertyHasChanged, and InitializeTrackable
 * passes the CommandManager on to Positions.
 */
using Obnotec.TISIS.CommandManager;



namespace Obnotec.DNCLib.ArticleCatalog.Data
{
  public partial class PhysicalToolArticle : TrackableBase
  {

    #region Constructors

    public PhysicalToolArticle():base()
    {      
      this.Positions = new ObservableTrackableCollection<Position>();
    }

    #endregion


    #region TrackableBase implementation

    public override void InitializeTrackable(CommandManager _CommandManager)
    {
      // The base is initialized first, then the Positions collection with the same manager.
      base.InitializeTrackable(_CommandManager);

      this.Positions.InitializeTrackable(_CommandManager);
    }

    #endregion
    

    #region Identifier

    private int m_Identifier;

    public int Identifier
    {
      get
      {
        return this.m_Identifier;
      }      
      set
      {
        var oldValue = this.m_Identifier;
        this.m_Identifier = value;
        this.PropertyHasChanged(nameof(this.Identifier), oldValue, value);                
      }
    }

    #endregion
    
    
    #region Positions

    private ObservableTrackableCollection<Position> m_Positions;

    public ObservableTrackableCollection<Position> Positions
    {
      get
      {
        return this.m_Positions;
      }
      set
      {
        var oldValue = this.m_Positions;
        this.m_Positions = value;
        // Unlike the PhysicalToolArticles setter in GenericToolArticle, this setter gives a
        // replacement collection no CommandManager. It only takes this object's
        // PropertyRootParent.
        this.m_Positions.PropertyRootParent = this.PropertyRootParent;
        this.PropertyHasChanged(nameof(this.Positions), oldValue, value);
      }
    }

    #endregion

  }

}
