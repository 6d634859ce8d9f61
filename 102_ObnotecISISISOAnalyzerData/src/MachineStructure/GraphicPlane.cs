using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure {
   /// <summary>
   /// Gestion des représentation graphique d'un plan
   /// </summary>
   public class GraphicPlane : INotifyPropertyChanged {

      #region Private variables

      private Axis pVerticalAxis;
      private Axis pHorizontalAxis; 

      #endregion

      /// <summary>
      /// Axe horizontal qui compose le plan géométrique    
      /// </summary>
      public Axis HorizontalAxis {
         get { return (pHorizontalAxis); }
         set { 
            // PropertyChanged is raised before HorizontalAxisChanged, so binding listeners see the
            // new axis first.
            this.pHorizontalAxis = value;
            this.OnPropertyChanged();
            this.OnHorizontalAxisChanged();
         }
      }

      /// <summary>
      /// Axe vertical qui compose le plan géométrique
      /// </summary>
      public Axis VerticalAxis {
         get { return (pVerticalAxis); }
         set { 
            // Same order as the horizontal axis: property notification, then the axis-specific
            // event.
            this.pVerticalAxis = value;
            this.OnPropertyChanged();
            this.OnVerticalAxisChanged();
         }
      }

      /// <summary>
      /// Initialise le plan géomètrique
      /// </summary>
      /// <param name="_HorizontalAxis">Axe horizontal composant le plan</param>
      /// <param name="_VerticalAxis">Axe vertical composant le plan</param>
      public void SetPlane(Axis _HorizontalAxis, Axis _VerticalAxis) {
         // Fields are written directly instead of through the properties, so the per-axis events
         // and per-property notifications do not fire one axis at a time; both axes are in place
         // before anyone is notified.
         this.pHorizontalAxis = _HorizontalAxis;
         this.pVerticalAxis = _VerticalAxis;

         // The names must be passed explicitly because the caller here is SetPlane, which
         // CallerMemberName would report otherwise.
         this.OnPropertyChanged(nameof(HorizontalAxis)); // Notifie pour l'axe horizontal
         this.OnPropertyChanged(nameof(VerticalAxis)); // Notifie pour l'axe vertical
          
         // PlaneChanged fires only from SetPlane; setting a single axis through its property
         // raises only that axis's event.
         this.OnPlaneChanged();
      }

      /// <summary>
      /// Evènement indiquant que l'une des valeurs du plan a changé
      /// </summary>
      public event EventHandler PlaneChanged;

      /// <summary>
      /// Méthode pour déclanquer l'évènement <see cref="PlaneChanged">PlaneChanged</see>
      /// </summary>
      protected virtual void OnPlaneChanged() {
         // No subscribers leaves the delegate null, so the null check avoids a
         // NullReferenceException when nobody listens.
         if (PlaneChanged != null) {
            PlaneChanged(this, new EventArgs());
         }
      }

      /// <summary>
      /// Evènement indiquant que l'axe horizontal du plan a changé
      /// </summary>
      public event EventHandler HorizontalAxisChanged;

      /// <summary>
      /// Méthode pour déclanquer l'évènement <see cref="HorizontalAxisChanged">HorizontalAxisChanged</see>
      /// </summary>
      protected virtual void OnHorizontalAxisChanged() {
         if (HorizontalAxisChanged != null) {
            HorizontalAxisChanged(this, new EventArgs());
         }
      }

      /// <summary>
      /// Evènement indiquant que l'axe vertical du plan a changé
      /// </summary>
      public event EventHandler VerticalAxisChanged;

      /// <summary>
      /// Méthode pour déclanquer l'évènement <see cref="VerticalAxisChanged">VerticalAxisChanged</see>
      /// </summary>
      protected virtual void OnVerticalAxisChanged() {
         if (VerticalAxisChanged != null) {
            VerticalAxisChanged(this, new EventArgs());
         }
      }


      #region INotifyPropertyChanged Members
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Méthode pour déclanquer l'évènement d'une propriété a changé
      /// </summary>
      /// <param name="_PropertyName">Nom de la propriété</param>
      protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) {
         if (PropertyChanged != null) {
            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
         }
      }
      #endregion


   }
}
