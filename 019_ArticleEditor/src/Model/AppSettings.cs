/*
 * Holds one process-wide handle to the executable's configuration file, opened when Instance is
 * first read; the volatile field and double-checked lock make concurrent first reads create only
 * one object.
 */
using System;
using System.Configuration;

namespace ArticleEditor.Model
{
	public class AppSettings
	{
		private static volatile AppSettings instance;
		private static object syncRoot = new Object();
		private Configuration configuration;

		private AppSettings()
		{
			configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
		}

		public Configuration Configuration
		{
			get
			{
				return this.configuration;
			}
			set
			{
				this.configuration = value;
			}
		}

		public static AppSettings Instance
		{
			get
			{
				if (instance == null)
				{
					lock (syncRoot)
					{
						if (instance == null)
						{
							instance = new AppSettings();
						}
					}
				}

				return instance;
			}
		}
	}
}
