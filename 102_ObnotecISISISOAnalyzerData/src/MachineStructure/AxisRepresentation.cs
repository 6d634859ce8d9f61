namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure {

   /// <summary>
   /// Régle la représentation de la visualisation de l'axe
   /// </summary>
   public class AxisRepresentation {

      #region Private variables

      private EnumAxisRepresentationType pRepresentationType;
      private bool pIsVertical;
      private bool pIsReverse;
      private bool pIsFirstReference;
      private double pShift;

      #endregion

      /// <summary>
      /// Defaults draw the axis as a linear, horizontal axis in its real direction, starting from
      /// zero, with no shift.
      /// </summary>
      public AxisRepresentation() {
         this.pRepresentationType = EnumAxisRepresentationType.Linear;
         this.pIsVertical = false;
         this.pIsReverse = false;
         this.pIsFirstReference = false;
         this.pShift = 0.0;
      }

      /// <summary>
      /// Type de représentation pour l'axe
      /// </summary>
      public EnumAxisRepresentationType RepresentationType {
         set { this.pRepresentationType = value; }
         get { return (pRepresentationType); }
      }

      /// <summary>
      /// Axe vertical ou horizontal
      /// </summary>
      public bool IsVertical {
         get { return (pIsVertical); }
         set { this.pIsVertical = value; }
      }

      /// <summary>
      /// Indique si l'axe est dans le sens réel
      /// </summary>
      /// <remarks>
      /// Cela agira sur le signe de la valeur déplacée pour
      /// permettre une visualisation inverse de l'axe.
      /// </remarks>
      public bool IsReverse {
         // When true, the displayed displacement takes the opposite sign; the stored coordinates
         // are not changed.
         get { return (pIsReverse); }
         set { this.pIsReverse = value; }
      }

      /// <summary>
      /// Indique si la visualisation de l'axe est
      /// à partir de 0 ou à partir de l'origine de
      /// la Broche.
      /// </summary>
      public bool IsFirstReference {
         // False means the drawing starts from zero rather than from the spindle origin.
         get { return (pIsFirstReference); }
         set { this.pIsFirstReference = value; }
      }

      /// <summary>
      /// Décalage à appliquer pour la visualisation de l'axe
      /// </summary>
      public double Shift {
         // Added only for drawing; a zero shift draws the axis exactly at its computed position.
         get { return (pShift); }
         set { this.pShift = value; }
      }

      /// <summary>
      /// Indique si l'avance de l'axe est programmée par tour de broche
      /// </summary>
      public bool IsPerSpindleSpeed { get; set; }

      /// <summary>
      /// Indique si l'avance de l'axe en manipulation manuelle est par tour de broche
      /// </summary>
      public bool IsManualHandlingPerSpindleSpeed { get; set; }

   }
}
