/*
 * Holds the licence data that is stored as XML: product key, activation name and company,
 * installation and confirmation IDs, and a light-version flag. Each property only wraps its
 * backing field and is serialized as an XML element.
 */
using System.Xml.Serialization;

namespace Obnotec.TISISDiff.License
{
	[XmlRoot]
	public class LicenceFile
	{
		#region Fields

		private string m_ProductKey;
		private string m_ActivationName;
		private string m_ActivationCompany;
		private string m_InstallationID;
		private string m_ConfirmationID;
		private bool m_LightVersion;

		#endregion Fields

		#region Properties

		[XmlElement]
		public string ProductKey
		{
			get
			{
				return this.m_ProductKey;
			}
			set
			{
				this.m_ProductKey = value;
			}
		}

		[XmlElement]
		public string ActivationName
		{
			get
			{
				return this.m_ActivationName;
			}
			set
			{
				this.m_ActivationName = value;
			}
		}

		[XmlElement]
		public string ActivationCompany
		{
			get
			{
				return this.m_ActivationCompany;
			}
			set
			{
				this.m_ActivationCompany = value;
			}
		}

		[XmlElement]
		public string InstallationID
		{
			get
			{
				return this.m_InstallationID;
			}
			set
			{
				this.m_InstallationID = value;
			}
		}

		[XmlElement]
		public string ConfirmationID
		{
			get
			{
				return this.m_ConfirmationID;
			}
			set
			{
				this.m_ConfirmationID = value;
			}
		}

		[XmlElement]
		public bool LightVersion
		{
			get
			{
				return this.m_LightVersion;
			}
			set
			{
				this.m_LightVersion = value;
			}
		}

		#endregion Properties

		#region Contructors

		/// <summary>
		/// Starts every string empty rather than null, so code that calls ToUpper on the name or
		/// company of a fresh licence, as BuildInstallationID does, gets no null. A new licence is
		/// also not a light version.
		/// </summary>
		public LicenceFile()
		{
			this.ProductKey = "";
			this.ActivationName = "";
			this.ActivationCompany = "";
			this.InstallationID = "";
			this.ConfirmationID = "";
			this.LightVersion = false;
		}

		#endregion Contructors
	}
}
