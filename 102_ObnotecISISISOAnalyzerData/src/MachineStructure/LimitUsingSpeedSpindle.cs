namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure {

   /// <summary>
   /// Gestion des informations concernant l'utilisation de la broche
   /// </summary>
   public class LimitUsingSpeedSpindle {

      public LimitUsingSpeedSpindle() {
         // ReferenceSpeed is not set here and starts at 0.
         this.pPurcentTimePossibiltyUsing = 0;
      }

      #region Données membres      
      private int pPurcentTimePossibiltyUsing;
      private double pReferenceSpeed;

      #endregion

      #region Propriétés publiques

      /// <summary>
      /// Pourcentage du temps d'utilisation possible de la broche
      /// </summary>
      public int PurcentTimePossibiltyUsing {
         get { return (pPurcentTimePossibiltyUsing); }
         set { this.pPurcentTimePossibiltyUsing = value; }
      }

      /// <summary>
      /// Valeur de la vitesse maximum possible pour la broche
      /// </summary>
      public double ReferenceSpeed {
         get { return (pReferenceSpeed); }
         set { this.pReferenceSpeed = value; }
      }
      #endregion

   }
}
