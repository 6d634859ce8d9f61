/*
 * Keeps the jog handwheel increment and the selected jog axis in step with two polled single-value
 * data items. A setter that sees a value different from the polled one only writes that value to
 * the data item and returns. The item's change event later feeds the polled value back through the
 * same setter, which then stores it and raises PropertyChanged. Axis names travel as Int16 codes,
 * translated both ways against the loaded machine's axes and the CNC's beta axes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.MachineBackend.Data.Enum;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
	public class JogInfos : INotifyPropertyChanged
	{
		private EnumHandleInc m_HandleInc;

		private string m_SelectedAxisName;

		private PooledSingleValueData <byte> m_HandleIncData;

		private PooledSingleValueData <Int16> m_SelectedAxisData;

		public event PropertyChangedEventHandler PropertyChanged;

		private CncInfos m_CncInfos;

		private MachineInfos m_MachineInfos;

		public EnumHandleInc HandleInc
		{
			get
			{
				return this.m_HandleInc;
			}
			private set
			{
				// Before the data item exists, as in the constructor's first SetHandleInc call,
				// the value is stored locally with no round trip.
				if (this.m_HandleIncData != null)
				{
					// A differing value is only sent out here; the local field changes once
					// HandleIncData_PropertyChanged calls back with the polled value.
					if (this.HandleIncData.Value != (byte)value)
					{
						this.HandleIncData.SetValue((byte)value);
						return;
					}
				}
				if (value != this.m_HandleInc)
				{
					this.m_HandleInc = value;
					this.OnPropertyChanged("HandleInc");
				}
			}
		}

		public string SelectedAxisName
		{
			get
			{
				return this.m_SelectedAxisName;
			}
			private set
			{
				// The same round trip for the axis: the name is compared with the name decoded
				// from the current code, and if they differ the name's code is written instead.
				if (this.CodeToAxisName(this.SelectedAxisData.Value) != value)
				{
					this.SelectedAxisData.SetValue(this.AxisNameToCode(value));
					return;
				}
				if (this.m_SelectedAxisName != value)
				{
					this.m_SelectedAxisName = value;
					this.OnPropertyChanged("SelectedAxisName");
				}
			}
		}

		public PooledSingleValueData <Int16> SelectedAxisData
		{
			get
			{
				return this.m_SelectedAxisData;
			}
			set
			{
				this.m_SelectedAxisData = value;
			}
		}

		public PooledSingleValueData <byte> HandleIncData
		{
			get
			{
				return this.m_HandleIncData;
			}
			set
			{
				this.m_HandleIncData = value;
			}
		}

		public JogInfos(CncInfos _CncInfos, MachineInfos _MachineInfos)
		{
			this.m_CncInfos = _CncInfos;
			this.m_MachineInfos = _MachineInfos;
			// Runs while HandleIncData is still null, so the increment is set locally.
			this.SetHandleInc(EnumHandleInc.None);
			this.HandleIncData = new PooledSingleValueData <byte>("HandleInc", MachineConstants.Refresh100MilliSecond);
			this.HandleIncData.PropertyChanged += new PropertyChangedEventHandler(this.HandleIncData_PropertyChanged);
			this.SelectedAxisData = new PooledSingleValueData <Int16>("JogInfos.PositionAxis", MachineConstants.Refresh100MilliSecond);
			this.SelectedAxisData.PropertyChanged += new PropertyChangedEventHandler(this.SelectedAxisData_PropertyChanged);
		}

		public void SetHandleInc(EnumHandleInc _HandleInc)
		{
			this.HandleInc = _HandleInc;
		}

		public void SelectAxis(AxisInfos _Axis)
		{
			if (_Axis == null)
			{
				// A null axis clears the selection, whereas SelectAxis(string) ignores an empty
				// name.
				this.SelectedAxisName = "";
				return;
			}
			this.SelectedAxisName = _Axis.Name;
		}

		public void SelectAxis(BetaAxisInfos _BetaAxis)
		{
			if (_BetaAxis == null)
			{
				this.SelectedAxisName = "";
				return;
			}
			this.SelectedAxisName = _BetaAxis.Name;
		}

		public void SelectAxis(string _AxisName)
		{
			if (string.IsNullOrEmpty(_AxisName))
			{
				return;
			}
			this.SelectedAxisName = _AxisName;
		}

		/// <summary>
		/// Encodes a name as (letter - 'B') * 100 + number, so "C3" gives 103 and "B5" gives 5;
		/// with a machine loaded, a name matching neither a machine axis nor a beta axis gives 0.
		/// </summary>
		private Int16 AxisNameToCode(string _AxisName)
		{
			if (this.m_MachineInfos.Machine != null)
			{
				Axis axis = this.m_MachineInfos.Machine.Axes.FirstOrDefault <Axis>((Axis _Item) => _Item.Name == _AxisName || _Item.AxisName == _AxisName);
				if (axis == null)
				{
					if (this.m_CncInfos.BetaAxes != null && this.m_CncInfos.BetaAxes.Any <BetaAxisInfos>((BetaAxisInfos _Item) => _Item.Name == _AxisName))
					{
						char c = _AxisName[0];
						int axisNumber = int.Parse(_AxisName.Substring(1));
						return (Int16)((c - 'B') * 100 + axisNumber);
					}
					return 0;
				}
				// The matched axis's Name is encoded, even when the lookup matched its AxisName.
				if (_AxisName.Length > 1)
				{
					string name = axis.Name;
					char c = name[0];
					int axisNumber = int.Parse(name.Substring(1));
					return (Int16)((c - 'B') * 100 + axisNumber);
				}
			}
			else if (_AxisName.Length > 0)
			{
				char c = _AxisName[0];
				int axisNumber;
				// Without a machine the name is encoded without any lookup; a non-numeric
				// remainder gives 0.
				if (int.TryParse(_AxisName.Substring(1), out axisNumber))
				{
					return (Int16)((c - 'B') * 100 + axisNumber);
				}
			}
			return 0;
		}

		private string CodeToAxisName(Int16 _Code)
		{
			// Reverses AxisNameToCode: 103 gives 'C' from 1 + 66 and 3 from the remainder, so
			// "C3"; zero or negative codes give an empty name.
			if (_Code > 0)
			{
				char c = (char)(_Code / 100 + 66);
				int axisNumber = _Code % 100;
				string value = c.ToString() + axisNumber.ToString();
				if (this.m_MachineInfos.Machine != null)
				{
					Axis axis = this.m_MachineInfos.Machine.Axes.FirstOrDefault <Axis>((Axis _Item) => _Item.Name == value || _Item.AxisName == value);
					if (axis == null)
					{
						if (this.m_CncInfos.BetaAxes != null && this.m_CncInfos.BetaAxes.Any <BetaAxisInfos>((BetaAxisInfos _Item) => _Item.Name == value))
						{
							return value;
						}
						return "";
					}
					// A matching machine axis is reported by its AxisName, so SelectedAxisName
					// holds that form.
					return axis.AxisName;
				}
				else
				{
					return value;
				}
			}
			return "";
		}

		private void HandleIncData_PropertyChanged(object _Sender, PropertyChangedEventArgs _Arg)
		{
			// Polled bytes that are not EnumHandleInc values fall back to None.
			if (System.Enum.IsDefined(typeof(EnumHandleInc), (int)this.HandleIncData.Value))
			{
				this.SetHandleInc((EnumHandleInc)this.HandleIncData.Value);
				return;
			}
			this.SetHandleInc(EnumHandleInc.None);
		}

		private void SelectedAxisData_PropertyChanged(object _Sender, PropertyChangedEventArgs _Arg)
		{
			// Feeds the polled code back through the setter; because the decoded name now matches,
			// the setter stores it and notifies.
			this.SelectedAxisName = this.CodeToAxisName(this.SelectedAxisData.Value);
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// Copying the handler first keeps a subscriber removed between the null check and the
			// call from causing a null invocation.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged == null)
			{
				return;
			}
			propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}
	}
}
