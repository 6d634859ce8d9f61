using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure {

   /// <summary>
   /// Gestion de la valeur d'un axe
   /// </summary>
   public partial class AxisCoordinateValue : IAxisCoordinateValue, ICloneable {

      /// <summary>
      /// Both coordinates default to zero, so a new value reads as origin on both scales rather
      /// than as unset.
      /// </summary>
      private double pProgramCoordinate;
      private double pMachineCoordinate;

      #region Constructeurs

      /// <summary>
      /// Constructeur par défaut
      /// </summary>
      public AxisCoordinateValue() {
         this.pProgramCoordinate = 0;
         this.pMachineCoordinate = 0;
      }

      /// <summary>
      /// Constructeur avec initialisation de la position programmée
      /// </summary>
      /// <param name="_ProgramPosition"></param>
      public AxisCoordinateValue(double _ProgramPosition) {
         // Only the programmed position is taken here; the machine coordinate starts at zero until
         // it is computed and assigned.
         this.pProgramCoordinate = _ProgramPosition;
         this.pMachineCoordinate = 0;
      }

      #endregion

      #region IAxisCoordinateValue Members

      /// <summary>
      /// Coordonnée programmée de l'axe
      /// </summary>
      public double ProgramCoordinate {
         get { return this.pProgramCoordinate; }
         set { this.pProgramCoordinate = value; }
      }

      /// <summary>
      /// Coordonnée réelle dans la machine
      /// </summary>
      public double MachineCoordinate {
         get { return this.pMachineCoordinate; }
         set { this.pMachineCoordinate = value; }
      }

      #endregion

      #region IClonable Members

      /// <summary>
      /// Retourne un objet copie de l'objet courant
      /// </summary>
      /// <returns></returns>
      public object Clone() {
         // Each field is a double, so this copy shares no state with the original; changing the
         // clone leaves the source coordinate untouched.
         AxisCoordinateValue o_CoordinateValue = new AxisCoordinateValue();

         o_CoordinateValue.ProgramCoordinate = this.ProgramCoordinate;
         o_CoordinateValue.MachineCoordinate = this.MachineCoordinate;

         return o_CoordinateValue;
      }

      #endregion

   }

}
