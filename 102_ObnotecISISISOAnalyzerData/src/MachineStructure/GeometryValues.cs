namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure {

   /// <summary>
   /// Gestion des valeurs de géométries
   /// </summary>
   public class GeometryValues  {       
      private double pPositionGeometry;
      private double pReferencePositionGeometry;
      private double pToolGeometry;
      private double pAdditionalGeometry;
      /// <summary>
      /// PathNumber and ProgrammationName are not set by the constructor, so they start at 0 and
      /// null.
      /// </summary>
      private int pPathNumber;
      private string pProgrammationName;

      /// <summary>
      /// Every geometry starts at zero so an unset contribution leaves the totals unchanged.
      /// </summary>
      public GeometryValues() {
         this.pPositionGeometry = 0.0;
         this.pReferencePositionGeometry = 0.0;
         this.pToolGeometry = 0.0;
         this.pAdditionalGeometry = 0.0;
      }

      /// <summary>
      /// Géométrie positionnée par le programme
      /// </summary>
      public double PositionGeometry {
         get { return (pPositionGeometry); }
         set { this.pPositionGeometry = value; }
      }

      /// <summary>
      /// Géométrie de la reference positionnee
      /// </summary>
      public double ReferencePositionGeometry {
         get { return (pReferencePositionGeometry); }
         set { this.pReferencePositionGeometry = value; }
      }

      /// <summary>
      /// Géométrie de l'outil actif sur l'axe
      /// </summary>
      public double ToolGeometry {
         get { return (pToolGeometry); }
         set { this.pToolGeometry = value; }
      }

      /// <summary>
      /// Géométrie additionnelle positionnée par la PC
      /// </summary>
      public double AdditionalGeometry {
         get { return (pAdditionalGeometry); }
         set { this.pAdditionalGeometry = value; }
      }

      /// <summary>
      /// Numéro de chemin concerné
      /// </summary>
      public int PathNumber {
         get { return (pPathNumber); }
         set { this.pPathNumber = value; }
      }
      
      /// <summary>
      /// Indique le nom de l'axe si programmé
      /// </summary>
      public string ProgrammationName {
         get { return (pProgrammationName); }
         set { this.pProgrammationName = value; }
      }

      /// <summary>
      /// Sum of all four contributions, e.g. position 10 + reference 2 + tool -1.5 + additional 0.5
      /// gives 11.
      /// </summary>
      public double GetGlobalGeometry() {
         return this.PositionGeometry 
            + this.ReferencePositionGeometry 
            + this.ToolGeometry
            + this.AdditionalGeometry;
      }

      /// <summary>
      /// Same sum without the programmed position geometry, e.g. with the values above it gives 1.
      /// </summary>
      public double GetGeometryArticleAndTool() {
         return this.ReferencePositionGeometry
            + this.ToolGeometry
            + this.AdditionalGeometry;      
      }


   }
}
