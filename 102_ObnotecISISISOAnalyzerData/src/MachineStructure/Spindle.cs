namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
	/// <summary>
	/// Formulaire descriptif des broches. Cette classe concretise les broches de la machine.
	/// </summary>
	public partial class Spindle : MachineElementBase
	{
		private int number;

		private string spindleTableName;

		private double maximumRotationSpeed;

		private double minimumRotationSpeed;

		private string associateRotaryAxisName;

		private EnumSpindleType spindleType;

		private System.Func<double, double, double> spindleSpeedingDurationFunction;

		private bool isPresent;

		private EnumMotorSpindleType motorType;

		private EnumCoderSpindleType coderType;

		private LimitUsingSpeedSpindle limitUsingSpeedSpindle;

		public Spindle()
		{
			// Each field gets its starting value through a helper call rather than a plain
			// assignment, so check this list when adding a field, or the new field keeps the
			// language default.
			Support.Holder034.Invoke(this, "");
			Support.Unpacker.Invoke(this, "");
			Support.SingletonHolder26.Invoke(this, "");
			Support.Bumper.Invoke(this, Support.ArrayDimensionResolver.GetDouble(772));
			Support.Holder118.Invoke(this, Support.ArrayDimensionResolver.GetDouble(780));
			Support.SingletonHolder59.Invoke(this, Support.ArrayDimensionResolver.GetInt32(788));
			Support.SingletonHolder004.Invoke(this, "");
			// ComputeSpeedingDuration is passed as the default timing delegate, so a new spindle
			// can time a speed change before any machine-specific function is assigned.
			Support.TypeChecker.Invoke(this, new System.Func<double, double, double>(ComputeSpeedingDuration));
			Support.SingletonHolder40.Invoke(this, (EnumSpindleType)Support.ArrayDimensionResolver.GetInt32(792));
			Support.Kernel.Invoke(this, Support.ArrayDimensionResolver.GetInt32(796) != 0);
			Support.SingletonHolder51.Invoke(this, (EnumMotorSpindleType)Support.ArrayDimensionResolver.GetInt32(800));
			Support.FlagDecoder.Invoke(this, (EnumCoderSpindleType)Support.ArrayDimensionResolver.GetInt32(804));
			// A null value is passed here, so code that reads the speed-limit parameters must
			// allow them to be absent.
			Support.Holder108.Invoke(this, null);
		}

		#region Properties

		/// <summary>
		/// Numéro de la table machine machine de la broche.
		/// </summary>
		public int Number
		{
			get
			{
				return number;
			}
			set
			{
				number = value;
			}
		}

		/// <summary>
		/// Nom de la table broche.
		/// </summary>
		public string SpindleTableName
		{
			get
			{
				return spindleTableName;
			}
			set
			{
				spindleTableName = value;
			}
		}

		/// <summary>
		///  Vitesse maximale de la broche.
		/// </summary>
		public double MaximumRotationSpeed
		{
			get
			{
				return maximumRotationSpeed;
			}
			// No check keeps the maximum above the minimum; any value is stored as given.
			set
			{
				maximumRotationSpeed = value;
			}
		}

		/// <summary>
		///  Vitesse minimale de la broche.
		/// </summary>
		public double MinimumRotationSpeed
		{
			get
			{
				return minimumRotationSpeed;
			}
			set
			{
				minimumRotationSpeed = value;
			}
		}

		/// <summary>
		/// Nom de l'axe de rotation de la broche.
		/// </summary>
		public string AssociateRotaryAxisName
		{
			get
			{
				return associateRotaryAxisName;
			}
			set
			{
				associateRotaryAxisName = value;
			}
		}

		/// <summary>
		///  Type de la broche.
		/// </summary>
		public EnumSpindleType SpindleType
		{
			get
			{
				return spindleType;
			}
			set
			{
				spindleType = value;
			}
		}


		/// <summary>
		///  Fonction calculant le temps de retard nécessaire entre deux vitesses différentes.
		/// </summary>
		public System.Func<double, double, double> SpindleSpeedingDurationFunction
		{
			get
			{
				return spindleSpeedingDurationFunction;
			}
			set
			{
				// Assigning null is accepted, so callers must handle a missing function before
				// invoking it.
				spindleSpeedingDurationFunction = value;
			}
		}
		/// <summary>
		/// Attente d'une vitesse constante (simple paramètre d'environnement).
		/// </summary>
		/// <param name="rotationSpeed1">la vitesse de départ du régime moteur</param>
		/// <param name="rotationSpeed2">la vitesse d'arrivée du régime moteur</param>
		/// <returns>La durée en secondes nécessaire pour atteindre la vitesse indiquée</returns>
		double ComputeSpeedingDuration(double rotationSpeed1, double rotationSpeed2)
		{
			// The result depends only on the difference between the two speeds, never on their
			// absolute values, so swapping the arguments only changes the sign of that difference
			// before the helper transforms it.
			return Support.SingletonHolder55.Invoke(Support.ArrayDimensionResolver.GetDouble(756), Support.ArrayDimensionResolver.GetDouble(764) * Support.SingletonHolder109.Invoke(rotationSpeed2 - rotationSpeed1));
		}

		/// <summary>
		///  Indicateur de la présence de la broche.
		/// </summary>
		public bool IsPresent
		{
			get
			{
				return isPresent;
			}
			set
			{
				isPresent = value;
			}
		}

		/// <summary>
		///  Type de moteur de la broche.
		/// </summary>
		public EnumMotorSpindleType MotorType
		{
			get
			{
				return motorType;
			}
			set
			{
				motorType = value;
			}
		}

		/// <summary>
		///  Type de codeur de la broche.
		/// </summary>
		public EnumCoderSpindleType CoderType
		{
			get
			{
				return coderType;
			}
			set
			{
				coderType = value;
			}
		}

		/// <summary>
		///  Paramètres de réduction de vitesse de la broche.
		/// </summary>
		public LimitUsingSpeedSpindle LimitUsingSpeedSpindle
		{
			get
			{
				return limitUsingSpeedSpindle;
			}
			set
			{
				limitUsingSpeedSpindle = value;
			}
		}

		#endregion // Properties

	}
}
