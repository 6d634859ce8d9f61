/*
 * Holds a tool article catalog made of an ArticleCatalogInfos block and a collection of
 * GenericToolArticle entries. Each entry holds PhysicalToolArticles, whose Positions hold Tools.
 * InitializeTrackable hands the CommandManager to both children. ConvertArticleCatalog switches
 * the unit recorded in Informations.DimensionsUnit, multiplies every tool's X, Y and Z geometry by
 * a conversion factor and rounds each result to 13 decimal places.
 */
using System;

using Obnotec.TISIS.CommandManager;




namespace Obnotec.DNCLib.ArticleCatalog.Data
{
  public partial class ToolArticleCatalog : TrackableBase
  {

    #region Constructors

    public ToolArticleCatalog():base()
    {
      // Both children are created here because InitializeTrackable and ConvertArticleCatalog
      // dereference them without a null check.
      this.MachineToolArticles = new ObservableTrackableCollection<GenericToolArticle>();
      this.Informations = new ArticleCatalogInfos();
    }

    #endregion


    #region TrackableBase implementation

    public override void InitializeTrackable(CommandManager _CommandManager)
    {
      base.InitializeTrackable(_CommandManager);
      this.Informations.InitializeTrackable(_CommandManager);
      this.MachineToolArticles.InitializeTrackable(_CommandManager);
    }

    #endregion
    

    #region Informations

    private ArticleCatalogInfos m_Informations;

    public ArticleCatalogInfos Informations
    {
      get
      {
        return this.m_Informations;
      }
      set
      {
        var oldValue = this.m_Informations;
        this.m_Informations = value;
        // The new value takes this catalog's PropertyRootParent but is not initialized with a
        // CommandManager here.
        this.m_Informations.PropertyRootParent = this.PropertyRootParent;
        this.PropertyHasChanged(nameof(this.Informations), oldValue, value);
      }
    }

    #endregion


    #region MachineToolArticles

    private ObservableTrackableCollection<GenericToolArticle> m_MachineToolArticles;

    public ObservableTrackableCollection<GenericToolArticle> MachineToolArticles
    {
      get
      {
        return this.m_MachineToolArticles;
      }
      set
      {
        var oldValue = this.m_MachineToolArticles;
        this.m_MachineToolArticles = value;
        this.m_MachineToolArticles.PropertyRootParent = this.PropertyRootParent;
        this.PropertyHasChanged(nameof(this.MachineToolArticles), oldValue, value);
      }
    }

    #endregion


    #region Methods

    public void  ConvertArticleCatalog()
    {
      double oldUnitValue;
      int accurancy = 6;
      // The unit flag is switched before the geometry loop runs, so Informations already names the
      // target unit while the values are rewritten.
      switch (this.Informations.DimensionsUnit)
      {
        case EnumUnit.INCH:
          oldUnitValue = Tools.MillimeterToInch;
          accurancy = 13;
          this.Informations.DimensionsUnit = EnumUnit.MM;
          break;
        case EnumUnit.MM:
          oldUnitValue = Tools.InchToMillimeter;
          accurancy = 13;
          this.Informations.DimensionsUnit = EnumUnit.INCH;
          break;
        default:
          // Any other unit leaves DimensionsUnit unchanged but still multiplies by
          // InchToMillimeter.
          oldUnitValue = Tools.InchToMillimeter;
          accurancy = 13;
          break;
      }

      // Walks the tree from catalog to generic article, physical article, position and tool. For a
      // factor f, an X of 2.0 becomes Math.Round(2.0 * f, 13).
      foreach (GenericToolArticle loGenericToolArticle in this.MachineToolArticles)
      {
        foreach(PhysicalToolArticle loPhysicalArticle in loGenericToolArticle.PhysicalToolArticles)
        {
          foreach(Position loPosition in loPhysicalArticle.Positions)
          {             
            foreach(Tool loTool in loPosition.Tools)
            {
              double value = loTool.Geometry.XGeometry * oldUnitValue;
              // Rounding to 13 places trims floating-point noise left by the multiplication before
              // the value is stored.
              loTool.Geometry.XGeometry = Math.Round(value, accurancy);
              value = loTool.Geometry.YGeometry * oldUnitValue;
              loTool.Geometry.YGeometry = Math.Round(value, accurancy);
              value = loTool.Geometry.ZGeometry * oldUnitValue;
              loTool.Geometry.ZGeometry = Math.Round(value, accurancy);
            }

          }

        }
      }

    }


    #endregion


  }

}
