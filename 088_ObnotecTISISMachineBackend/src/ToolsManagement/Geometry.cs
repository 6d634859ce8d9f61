/*
 * Groups the values kept for one tool geometry: several Direction sets (nominal geometry, user
 * wear, linear and external corrections, wear limits), tool life and linear-correction data, an
 * offset list, a comment and an unused flag. The constructor creates every nested object, so none
 * of them is null until a setter replaces it. Whole-object setters raise PropertyChanged with
 * their own name. PropertyChangeSubscription relays per-axis changes from four of the Directions
 * so listeners on the Geometry hear of them too, and it is undone by PropertyChangeUnsubscription
 * on the same instances.
 */
namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
    using Obnotec.DNCLib.TIWX.Data;

    public partial class Geometry : INotifyPropertyChanged
    {
        private Direction geometries;
        private Direction userWear;
        private Direction linearCorrection;
        private LinearCorrectionInfos linearCorrectionInfos;
        private ToolLife toolLifeInfos;
        private Direction externalCorrection;
        private int geometryNumber;
        private int quadrant;
        private string comment;
        private List<Offset> offsetList;
        private Direction maxWearLimit;
        private Direction minWearLimit;
        private bool unused;

        /// <summary>
        /// Allocating every reference member here lets callers write, e.g., geometry.UserWear.X =
        /// 0.1 right after construction without a null check. The value fields stay at 0, Comment
        /// stays null and Unused stays false.
        /// </summary>
        public Geometry()
        {
            this.offsetList = new List<Offset>();
            this.geometries = new Direction();
            this.userWear = new Direction();
            this.toolLifeInfos = new ToolLife();
            this.linearCorrection = new Direction();
            this.linearCorrectionInfos = new LinearCorrectionInfos();
            this.externalCorrection = new Direction();
            this.maxWearLimit = new Direction();
            this.minWearLimit = new Direction();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// GeometryNumber and Quadrant are the only setters here that raise no PropertyChanged, so
        /// listeners are not told when they change.
        /// </summary>
        public int GeometryNumber
        {
            get
            {
                return this.geometryNumber;
            }

            set
            {
                this.geometryNumber = value;
            }
        }

        public int Quadrant
        {
            get
            {
                return this.quadrant;
            }

            set
            {
                this.quadrant = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                this.comment = value;
                this.OnPropertyChanged(nameof(this.Comment));
            }
        }

        public Direction Geometries
        {
            get
            {
                return this.geometries;
            }

            set
            {
                // Replacing a Direction swaps the reference only. Handlers added by
                // PropertyChangeSubscription stay on the previous object, so unsubscribe before
                // assigning and subscribe again afterwards if relayed changes are wanted.
                this.geometries = value;
                this.OnPropertyChanged(nameof(this.Geometries));
            }
        }

        public Direction UserWear
        {
            get
            {
                return this.userWear;
            }

            set
            {
                this.userWear = value;
                this.OnPropertyChanged(nameof(this.UserWear));
            }
        }

        public Direction LinearCorrection
        {
            get
            {
                return this.linearCorrection;
            }

            set
            {
                this.linearCorrection = value;
                this.OnPropertyChanged(nameof(this.LinearCorrection));
            }
        }

        public LinearCorrectionInfos LinearCorrectionInfos
        {
            get
            {
                return this.linearCorrectionInfos;
            }

            set
            {
                this.linearCorrectionInfos = value;
                this.OnPropertyChanged(nameof(this.LinearCorrectionInfos));
            }
        }

        public ToolLife ToolLifeInfos
        {
            get
            {
                return this.toolLifeInfos;
            }

            set
            {
                this.toolLifeInfos = value;
                this.OnPropertyChanged(nameof(this.ToolLifeInfos));
            }
        }

        public Direction ExternalCorrection
        {
            get
            {
                return this.externalCorrection;
            }

            set
            {
                this.externalCorrection = value;
                this.OnPropertyChanged(nameof(this.ExternalCorrection));
            }
        }

        /// <summary>
        /// The list is exposed by reference, so adding or removing offsets changes it in place and
        /// raises no PropertyChanged; only assigning a new list does.
        /// </summary>
        public List<Offset> OffsetList
        {
            get
            {
                return this.offsetList;
            }

            set
            {
                this.offsetList = value;
                this.OnPropertyChanged(nameof(this.OffsetList));
            }
        }

        /// <summary>
        /// Wear limits are not covered by PropertyChangeSubscription, so changing an axis inside
        /// them raises nothing on the Geometry.
        /// </summary>
        public Direction MaxWearLimit
        {
            get { return this.maxWearLimit; }
            set
            {
                this.maxWearLimit = value;
                this.OnPropertyChanged(nameof(this.MaxWearLimit));
            }
        }

        public Direction MinWearLimit
        {
            get { return this.minWearLimit; }
            set
            {
                this.minWearLimit = value;
                this.OnPropertyChanged(nameof(this.MinWearLimit));
            }
        }

        public bool Unused
        {
            get { return this.unused; }
            set
            {
                this.unused = value;
                this.OnPropertyChanged(nameof(this.Unused));
            }
        }

        public void Initialise(Machine _MachineDataBase)
        {
        }

        /// <summary>
        /// Attaches to whichever Direction objects the four properties hold right now. A null
        /// property throws NullReferenceException, and calling this twice adds each handler twice,
        /// so every change is relayed twice.
        /// </summary>
        public void PropertyChangeSubscription()
        {
            this.Geometries.PropertyChanged += this.OnGeometriesPropertyChanged;
            this.UserWear.PropertyChanged += this.OnUserWearPropertyChanged;
            this.LinearCorrection.PropertyChanged += this.OnLinearCorrectionPropertyChanged;
            this.ExternalCorrection.PropertyChanged += this.OnExternalCorrectionPropertyChanged;
        }

        /// <summary>
        /// Removing a handler that was never added does nothing, so this is harmless without a
        /// prior subscription, but it only detaches from the instances currently held.
        /// </summary>
        public void PropertyChangeUnsubscription()
        {
            this.Geometries.PropertyChanged -= this.OnGeometriesPropertyChanged;
            this.UserWear.PropertyChanged -= this.OnUserWearPropertyChanged;
            this.LinearCorrection.PropertyChanged -= this.OnLinearCorrectionPropertyChanged;
            this.ExternalCorrection.PropertyChanged -= this.OnExternalCorrectionPropertyChanged;           
        }

        /// <summary>
        /// Passes on the Direction's own property name, such as "X" rather than "Geometries", along
        /// with true, and does not pass the sender on. The three handlers below do the same for
        /// their Directions.
        /// </summary>
        private void OnGeometriesPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            this.OnPropertyChanged(_E.PropertyName, true);
        }

        private void OnUserWearPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            this.OnPropertyChanged(_E.PropertyName, true);
        }

        private void OnLinearCorrectionPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            this.OnPropertyChanged(_E.PropertyName, true);
        }

        private void OnExternalCorrectionPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            this.OnPropertyChanged(_E.PropertyName, true);
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // A local copy of the delegate makes the null check and the invocation see the same
            // subscriber list.
            var handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(_PropertyName));                   
        }
    }
}
