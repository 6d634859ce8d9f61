using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Markup;

namespace Helpers
{
	internal class EmbeddedData
	{
		internal static readonly byte[] ResourceBytes = null;

		internal readonly int BaseOffset;

		static EmbeddedData()
		{
			if (ResourceBytes == null)
			{
				string text = "VElTSVMgU2NyZWVuJQ==";
				byte[] bytes = Convert.FromBase64String(text);
				text = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
				Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(text);
				ResourceBytes = ResourceDecoder.Decode(97L, manifestResourceStream);
			}
		}

		internal static int ReadInt32(int offset)
		{
			return BitConverter.ToInt32(ResourceBytes, offset);
		}

		internal static long ReadInt64(int offset)
		{
			return BitConverter.ToInt64(ResourceBytes, offset);
		}

		internal static float ReadSingle(int offset)
		{
			return BitConverter.ToSingle(ResourceBytes, offset);
		}

		internal static double ReadDouble(int offset)
		{
			return BitConverter.ToDouble(ResourceBytes, offset);
		}

		internal static void CopyPrefixedBlock(Array destination, int offset)
		{
			int num = 0;
			if ((ResourceBytes[offset] & 0x80) == 0)
			{
				num = ResourceBytes[offset];
				offset++;
			}
			else if ((ResourceBytes[offset] & 0x40) == 0)
			{
				num = (ResourceBytes[offset] & -129) << 8;
				num |= ResourceBytes[offset + 1];
				offset += 2;
			}
			else
			{
				num = (ResourceBytes[offset] & -193) << 24;
				num |= ResourceBytes[offset + 1] << 16;
				num |= ResourceBytes[offset + 2] << 8;
				num |= ResourceBytes[offset + 3];
				offset += 4;
			}
			if (num >= 1)
			{
				Buffer.BlockCopy(ResourceBytes, offset, destination, 0, num);
			}
		}
	}

}

namespace Helpers
{
	[DebuggerNonUserCode]
	[CompilerGenerated]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal class Resources2
	{
		private static ResourceManager _resourceManager;

		private static System.Globalization.CultureInfo _culture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (_resourceManager == null)
				{
					_resourceManager = InstanceHolder30.Invoke(StringTable.Get(1418), InstanceHolder114.Call(CallProxy13.Invoke(typeof(Resources2).TypeHandle)));
				}
				return _resourceManager;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get
			{
				return _culture;
			}
			set
			{
				_culture = value;
			}
		}

		internal Resources2()
		{
		}
	}

}

namespace Obnotec.TISIS.Screen.Properties
{
	[CompilerGenerated]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)Helpers.CallProxy14.Invoke(Helpers.InstanceHolder36.Invoke());

		public static Settings Default => defaultInstance;

		public Settings()
		{
		}
	}

}

namespace Obnotec.TISIS.Screen.Converters
{
	public class MainWindowTitleConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return Helpers.StringTable.Get(1489);
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw Helpers.InstanceHolder103.Invoke();
		}
	}
}
