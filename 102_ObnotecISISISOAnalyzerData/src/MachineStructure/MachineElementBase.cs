namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure {

   /// <summary>
   /// Classe de base pour les éléments de la machine         
   /// </summary>
   /// <remarks>
   /// Toutes les classes représentant un composant de la machine
   /// doivent implémenter cette classe.
   /// </remarks>
   public abstract class MachineElementBase {
      /// <summary>
      /// Names start as null and the path number as 0; derived classes must assign them.
      /// </summary>
      private string pUsualName;
      private string pName;
      private int pPathNumber;

      /// <summary>
      /// Constructeur par défaut
      /// </summary>
      protected MachineElementBase() {
      }

      /// <summary>
      /// Nom conventionnel de l'élément courant
      /// </summary>      
      /// <remarks>
      /// Fonction du type de l'axe, le nom conventionnel par défaut se nomme comme ci-après :
      /// <list type="number">
      /// <item>Axe X : "X"</item>
      /// <item>Axe Y : "Y"</item>
      /// <item>Axe Z : "Z"</item>
      /// <item>Axe C : "C"</item>
      /// <item>Axe D : "D"</item>
      /// <item>Axe A : "A"</item>
      /// <item>Axe B : "B"</item>
      /// <item>Axe S : "S"</item>
      /// <item>Axe Invalide : ""</item>
      /// </list>
      /// </remarks>
      public string UsualName {
         // The default names listed above are not set here; nothing in this class enforces them.
         get { return pUsualName; }
         set { pUsualName = value; }
      }

      /// <summary>
      /// Nom de l'élément courant
      /// </summary>      
      public string Name {
         // Name is stored separately from UsualName, so both can differ for the same element.
         get { return pName; }
         set { pName = value; }
      }      

      /// <summary>
      /// Numéro de chemin concerné par l'élément courant
      /// </summary>
      public int PathNumber {
         get { return pPathNumber; }
         set { pPathNumber = value; }
      }
   }
}
