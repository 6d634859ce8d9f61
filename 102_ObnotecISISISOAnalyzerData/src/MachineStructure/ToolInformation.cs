namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
	/// <summary>
	///  Informations complémentaires sur l'outil.
	/// </summary>
	public partial class ToolInformation
	{
		private double radius;

		private int quadrant;

		private double rotationRatio;

		private bool isRotating;

		private System.Collections.Generic.Dictionary<EnumAxisDirection, bool> inverseAxesPosition;

		private int position;

		private System.Collections.Generic.List<System.Tuple<int, int>> correctors;

		private System.Collections.Generic.IDictionary<string, GeometryValues> geometryValues;

		private Obnotec.ISIS.ISOAnalyzer.Data.MachineTree.Vector rotaryAxisGeometry;

		private Obnotec.ISIS.ISOAnalyzer.Data.MachineTree.Vector rotaryAxesOrigin;

		private double toolAngle;

		#region Constructors
		/// <summary>
		/// The three collections are created empty here, so a new instance can be filled without
		/// null checks until a setter replaces them.
		/// </summary>
		public ToolInformation()
		{
			Support.Holder065.Invoke(this, Support.ArrayDimensionResolver.GetDouble(816));
			Support.SingletonHolder008.Invoke(this, Support.ArrayDimensionResolver.GetInt32(824) != 0);
			Support.Holder119.Invoke(this, Support.ArrayDimensionResolver.GetInt32(828));
			Support.Holder104.Invoke(this, new System.Collections.Generic.Dictionary<string, GeometryValues>());
			// Each corrector is a pair of integers with no ordering or uniqueness enforced;
			// duplicates are kept as added.
			Support.SingletonHolder091.Invoke(this, new System.Collections.Generic.List<System.Tuple<int, int>>());
			Support.Cleaner.Invoke(this, new System.Collections.Generic.Dictionary<EnumAxisDirection, bool>());
		}
		#endregion

		#region Properties

		/// <summary>
		///  Rayon de l'outil.
		/// </summary>
		public double Radius
		{
			get
			{
				return radius;
			}
			set
			{
				radius = value;
			}
		}

		/// <summary>
		///  Quadrant de l'outil si géométrie en diabolo.
		/// </summary>
		public int Quadrant
		{
			get
			{
				return quadrant;
			}
			set
			{
				quadrant = value;
			}
		}

		/// <summary>
		///  Ratio de vitesse pour la rotation de l'outil.
		/// </summary>
		public double RotationRatio
		{
			get
			{
				return rotationRatio;
			}
			set
			{
				rotationRatio = value;
			}
		}

		/// <summary>
		///  Indicateur de rotation de l'outil.
		/// </summary>
		public bool IsRotating
		{
			get
			{
				return isRotating;
			}
			set
			{
				isRotating = value;
			}
		}

		/// <summary>
		///  Inversion de déplacement des axes principaux.
		/// </summary>
		public System.Collections.Generic.Dictionary<EnumAxisDirection, bool> InverseAxesPosition
		{
			get
			{
				// The dictionary itself is returned, not a copy, so changes made by callers show
				// in this instance.
				return inverseAxesPosition;
			}
			set
			{
				inverseAxesPosition = value;
			}
		}

		/// <summary>
		///  Position supplémentaire dans le revolver par rapport à la position programmée.
		/// </summary>
		public int Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

		/// <summary>
		/// La liste des correcteurs de l'outil.
		/// </summary>
		public System.Collections.Generic.List<System.Tuple<int, int>> Correctors
		{
			get
			{
				return correctors;
			}
			// The setter accepts any list, including null, and replaces the one created by the
			// constructor.
			set
			{
				correctors = value;
			}
		}


		/// <summary>
		///  La liste des valeurs de géométrie.
		/// </summary>
		public System.Collections.Generic.IDictionary<string, GeometryValues> GeometryValues
		{
			get
			{
				// The geometry dictionary is keyed by string. It is created as a Dictionary, so
				// adding a duplicate key with Add throws.
				return geometryValues;
			}
			set
			{
				geometryValues = value;
			}
		}

		/// <summary>
		///  La position des axes rotatifs.
		/// </summary>
		public Obnotec.ISIS.ISOAnalyzer.Data.MachineTree.Vector RotaryAxisGeometry
		{
			get
			{
				// This vector and the rotary origin are not set by the constructor and keep their
				// default until assigned.
				return rotaryAxisGeometry;
			}
			set
			{
				rotaryAxisGeometry = value;
			}
		}

		/// <summary>
		///  L'origine des axes rotatifs.
		/// </summary>
		public Obnotec.ISIS.ISOAnalyzer.Data.MachineTree.Vector RotaryAxesOrigin
		{
			get
			{
				return rotaryAxesOrigin;
			}
			set
			{
				rotaryAxesOrigin = value;
			}
		}

		/// <summary>
		///  La rotation de la pointe de l'outil autour de l'axe X de la machine (pour la BNC).
		/// </summary>
		public double ToolAngle
		{
			get
			{
				return toolAngle;
			}
			set
			{
				toolAngle = value;
			}
		}

		#endregion // Properties
		
	}
}
