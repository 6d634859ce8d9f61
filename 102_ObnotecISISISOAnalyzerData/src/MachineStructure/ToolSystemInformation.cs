namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
	/// <summary>
	/// Infomation sur le système d'outil.
	/// </summary>
	public class ToolSystemInformation
	{
		private int identifier;

		private int pathNumber;

		private bool turret;

		private string rotaryAxisUsualNameTurret;

		private int firstPosition;

		private int numberPosition;

		/// <summary>
		/// Only four helpers run here for six fields, so any field they do not reach keeps the
		/// language default.
		/// </summary>
		public ToolSystemInformation()
		{
			Support.SingletonHolder22.Invoke(this, Support.ArrayDimensionResolver.GetInt32(832) != 0);
			Support.Holder023.Invoke(this, "");
			Support.SingletonHolder002.Invoke(this, Support.ArrayDimensionResolver.GetInt32(836));
			Support.Holder109.Invoke(this, Support.ArrayDimensionResolver.GetInt32(840));
		}

		#region Properties

		/// <summary>
		///  Indentifiant du revolver.
		/// </summary>
		public int Identifier
		{
			get
			{
				return identifier;
			}
			set
			{
				identifier = value;
			}
		}

		/// <summary>
		///  Numéro du canal de commande du revelver.
		/// </summary>
		public int PathNumber
		{
			get
			{
				return pathNumber;
			}
			set
			{
				// The path number is not validated against the channels of the machine.
				pathNumber = value;
			}
		}

		/// <summary>
		///  Indicateur de présence d'une tourelle.
		/// </summary>
		public bool Turret
		{
			get
			{
				return turret;
			}
			set
			{
				// The turret flag and the position count are independent, so a count may be stored
				// while the flag is false.
				turret = value;
			}
		}

		/// <summary>
		///  Nom usuel de l'axe de rotation de la tourelle.
		/// </summary>
		public string RotaryAxisUsualNameTurret
		{
			get
			{
				return rotaryAxisUsualNameTurret;
			}
			set
			{
				rotaryAxisUsualNameTurret = value;
			}
		}

		/// <summary>
		///  Première position de la tourelle.
		/// </summary>
		public int FirstPosition
		{
			get
			{
				return firstPosition;
			}
			set
			{
				// No check keeps FirstPosition inside the NumberPosition range, and zero or
				// negative counts are stored as given.
				firstPosition = value;
			}
		}
		/// <summary>
		///  Nombre de positions de la tourelle.
		/// </summary>
		public int NumberPosition
		{
			get
			{
				return numberPosition;
			}
			set
			{
				numberPosition = value;
			}
		}

		#endregion // Properties


	}
}
