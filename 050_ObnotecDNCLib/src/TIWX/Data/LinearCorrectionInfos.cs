/*
 * Holds one LinearCorrection per axis (X, Y and Z), and each axis points back to this container
 * through its LinearCorrectionInfos property. The parameterless constructor creates all three axes
 * with that back-link. The Geometry constructor runs it first, so a new instance always starts
 * with non-null axes. The indexer maps 0, 1 and 2 onto X, Y and Z, and IsDefault asks each axis in
 * turn. Setting an axis raises PropertyChanged with the property name, but changes inside an axis
 * are not forwarded to this object's subscribers.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TIWX.Data
{
    /// <summary>
    /// LinearCorrectionInfos
    /// </summary>
    public class LinearCorrectionInfos : INotifyPropertyChanged, ICloneable
    {
        #region Properties
		#region X
		/// <summary>
		/// Membre Privé X
		/// </summary>
        private LinearCorrection m_X;

		/// <summary>
		/// Accesseur publique sur X
		/// </summary>
		[XmlElement]
		public LinearCorrection X
		{
			get { return m_X; }
			set
			{
				m_X = value;
				this.OnPropertyChanged();
			}
		}
        #endregion

        #region Y
        /// <summary>
        /// Membre Privé Y
        /// </summary>
        private LinearCorrection m_Y;

        /// <summary>
        /// Accesseur publique sur Y
        /// </summary>
        [XmlElement]
        public LinearCorrection Y
        {
            get { return m_Y; }
            set
            {
                m_Y = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region Z
        /// <summary>
        /// Membre Privé Z
        /// </summary>
        private LinearCorrection m_Z;

        /// <summary>
        /// Accesseur publique sur Z
        /// </summary>
        [XmlElement]
        public LinearCorrection Z
        {
            get { return m_Z; }
            set
            {
                m_Z = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Geometry is not written to XML, so after deserialization it stays null until a caller
        /// sets it.
        /// </summary>
        [XmlIgnore]
        public Obnotec.DNCLib.Part.Data.Geometry Geometry { get; set; }
        #endregion

        #region Methodes
        public LinearCorrectionInfos(Obnotec.DNCLib.Part.Data.Geometry _Geometry = null) : this()
        {
            this.Geometry = _Geometry;
        }

        /// <summary>
        /// XmlSerializer builds objects through this public parameterless constructor, and axes
        /// read from XML replace the ones created here.
        /// </summary>
        public LinearCorrectionInfos()
        {
            //This (the LinearCorrectionInfos) have to be setted BEFORE LinearCorrection constructor to avoid Update problem
            this.X = new LinearCorrection(this);
            this.Y = new LinearCorrection(this);
            this.Z = new LinearCorrection(this);
        }

        /// <summary>
        /// Example: this[1] reads or writes Y. Any index outside 0 to 2, such as -1 or 3, throws
        /// ArgumentOutOfRangeException naming _Index. The setter stores the given value as is,
        /// including null, and leaves its back-link unchanged.
        /// </summary>
        public LinearCorrection this[int _Index]
		{
            get
            {
                switch (_Index)
                {
                      case 0:
                        {
                            return this.X;
                        }
                      case 1:
                        {
                            return this.Y;
                        }
                      case 2:
                        {
                            return this.Z;
                        }
                    default:
                        {
                            throw new ArgumentOutOfRangeException(nameof(_Index));
                        }
                }
            }
			set
			{
                switch (_Index)
                {
                    case 0:
                        {
                            this.X = value;
                            break;
                        }
                    case 1:
                        {
                            this.Y = value;
                            break;
                        }
                    case 2:
                        {
                            this.Z = value;
                            break;
                        }
                    default:
                        {
                            throw new ArgumentOutOfRangeException(nameof(_Index));
                        }
                }
            }
		}

        /// <summary>
        /// Allow to know if all properties of the object are set to default
        /// </summary>
        public bool IsDefault()
        {
            // Each axis is called directly, so a null axis throws NullReferenceException. The &&
            // stops at the first non-default axis.
            return (this.X.IsDefault() && this.Y.IsDefault() && this.Z.IsDefault());
        }

        public object Clone()
        {
            // MemberwiseClone copies Geometry by reference. The PropertyChanged subscriber
            // list is cleared, and the axes are then replaced by deep copies below.
            LinearCorrectionInfos clone = (LinearCorrectionInfos)this.MemberwiseClone();
            // MemberwiseClone copies the event delegate too, so without this line the original's
            // handlers would receive events from the copy, including the X, Y and Z assignments
            // below.
            clone.PropertyChanged = null;
            clone.X = (LinearCorrection)this.X.Clone();
            // LinearCorrection.Clone builds its copy with the parameterless constructor, leaving
            // the back-link null, so each copied axis is pointed at the new container here.
            clone.X.LinearCorrectionInfos = clone;
            clone.Y = (LinearCorrection)this.Y.Clone();
            clone.Y.LinearCorrectionInfos = clone;
            clone.Z = (LinearCorrection)this.Z.Clone();
            clone.Z.LinearCorrectionInfos = clone;
            return clone;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
