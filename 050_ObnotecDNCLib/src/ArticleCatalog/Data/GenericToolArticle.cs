/*
 * Holds a generic tool article's number, label, description and its collection of
 * PhysicalToolArticle items. Each setter keeps the previous value and reports the property name,
 * old value and new value through PropertyHasChanged. InitializeTrackable passes the
 * CommandManager on to the child collection.
 */
using Obnotec.TISIS.CommandManager;



namespace Obnotec.DNCLib.ArticleCatalog.Data
{
  public partial class GenericToolArticle : TrackableBase
  {

    #region Constructors

    public GenericToolArticle():base()
    {
      // The collection is assigned through the property setter, so PropertyHasChanged reports it.
      // If a command manager is already held, the new collection is also initialized with it.
      this.PhysicalToolArticles = new ObservableTrackableCollection<PhysicalToolArticle>();
    }

    #endregion


    #region TrackableBase implementation

    /// <summary>
    /// The base is initialized first and then the collection, so the article and its collection
    /// share the same CommandManager.
    /// </summary>
    public override void InitializeTrackable(CommandManager _CommandManager)
    {
      base.InitializeTrackable(_CommandManager);
      this.PhysicalToolArticles.InitializeTrackable(_CommandManager);
    }

    #endregion


    #region Number

    private int m_Number;

    public int Number
    {
      get
      {
        return this.m_Number;
      }      
      set
      {
        // The old value is read before the field is overwritten, so PropertyHasChanged receives
        // both values.
        int oldValue = this.m_Number;
        this.m_Number = value;
        this.PropertyHasChanged(nameof(this.Number), oldValue, value);                
      }
    }

    #endregion


    #region Label

    private string m_Label;

    public string Label
    {
      get
      {
        return this.m_Label;
      }      
      set
      {
        string oldValue = this.m_Label;
        this.m_Label = value;
        this.PropertyHasChanged(nameof(this.Label), oldValue, value);                
      }
    }

    #endregion


    #region Description

    private string m_Description;

    public string Description
    {
      get
      {
        return this.m_Description;
      }      
      set
      {
        string oldValue = this.m_Description;
        this.m_Description = value;
        this.PropertyHasChanged(nameof(this.Description), oldValue, value);                
      }
    }

    #endregion    


    #region Identifiers

    private ObservableTrackableCollection<PhysicalToolArticle> m_Identifiers;

    public ObservableTrackableCollection<PhysicalToolArticle> PhysicalToolArticles
    {
      get
      {
        return this.m_Identifiers;
      }
      set
      {
        var oldValue = this.m_Identifiers;
        this.m_Identifiers = value;
        // A collection assigned after InitializeTrackable is initialized here with the held
        // manager. A null value, or one assigned before any manager is held, is left for a later
        // InitializeTrackable call.
        if (value != null && this.m_CommandManager != null)
        {
          value.InitializeTrackable(this.m_CommandManager);
        }
        this.PropertyHasChanged(nameof(this.PhysicalToolArticles), oldValue, value);
      }
    }

    #endregion
  }

}
