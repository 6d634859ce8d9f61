/*
 * Tracks the interpreter's current M codes and derives a CNC-side form of the first one. Only the
 * pooled first M code is subscribed to: each change copies its value into FirstMCode, then
 * recomputes CncFirstMCode from the machine's flags and the spindle list passed to SetSpindles.
 * Every property setter raises PropertyChanged on the main window's dispatcher, with an ApiData
 * identifier as the property name instead of the C# member name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using Holders;
using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public partial class MCodeInfos : INotifyPropertyChanged
    {
        private PooledSingleValueData<int> PooledSingleValueData_FirstMCode;
        private PooledSingleValueData<short> PooledSingleValueData_SecondMCode;
        private PooledSingleValueData<short> PooledSingleValueData_ThirdMCode;

        /// <summary>
        /// Null until SetSpindles is called; while null, CncFirstMCode simply mirrors FirstMCode.
        /// </summary>
        private List<SpindleInfos> SpindleInfos_Spindles;

        private int mFirstMCode;
        private int mCncFirstMCode;
        private Machine mMachine;

        /// <summary>
        /// Only the first M code gets a change handler; the second and third are stored for reading
        /// and never trigger a recomputation.
        /// </summary>
        public MCodeInfos(Machine _Machine)
        {
            mMachine = _Machine;

            PooledSingleValueData_FirstMCode = new PooledSingleValueData<int>(ApiData.ComInterpreterMCodeId, TimeSpan.Zero);
            PooledSingleValueData_FirstMCode.PropertyChanged += MCodeInfos_PropertyChanged;

            PooledSingleValueData_SecondMCode = new PooledSingleValueData<short>(ApiData.ComInterpreterMCode2Id, TimeSpan.Zero);
            PooledSingleValueData_ThirdMCode = new PooledSingleValueData<short>(ApiData.ComInterpreterMCode3Id, TimeSpan.Zero);
        }

        public int FirstMCode
        {
            get { return mFirstMCode; }
            set
            {
                mFirstMCode = value;
                // Listeners must compare the property name against ApiData.ComInterpreterMCodeId,
                // not "FirstMCode".
                OnPropertyChanged(ApiData.ComInterpreterMCodeId);
            }
        }
        public int CncFirstMCode
        {
            get { return mCncFirstMCode; }
            set
            {
                mCncFirstMCode = value;
                OnPropertyChanged(ApiData.ComInterpreterCncMCodeId);
            }
        }

        public PooledSingleValueData<int> PooledFirstMCode
        {
            get { return PooledSingleValueData_FirstMCode; }
            // Assigning a new object does not attach MCodeInfos_PropertyChanged to it; the
            // constructor's subscription stays on the original object.
            set
            {
                PooledSingleValueData_FirstMCode = value;
                OnPropertyChanged(ApiData.ComInterpreterPooledMCodeId);
            }
        }

        public PooledSingleValueData<short> SecondMCode
        {
            get { return PooledSingleValueData_SecondMCode; }
            set
            {
                PooledSingleValueData_SecondMCode = value;
                OnPropertyChanged(ApiData.ComInterpreterMCode2Id);
            }
        }

        public PooledSingleValueData<short> ThirdMCode
        {
            get { return PooledSingleValueData_ThirdMCode; }
            set
            {
                PooledSingleValueData_ThirdMCode = value;
                OnPropertyChanged(ApiData.ComInterpreterMCode3Id);
            }
        }

        public void SetSpindles(List<SpindleInfos> _Spindles)
        {
            // Keeps the caller's list by reference, so later changes to that list are seen on the
            // next recomputation.
            SpindleInfos_Spindles = _Spindles;
        }

        private void MCodeInfos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Goes through the FirstMCode setter, so listeners are notified before the CNC value
            // is worked out.
            FirstMCode = PooledSingleValueData_FirstMCode.Value;

            // With no machine, no spindle list, a configurable spindle setup or no
            // HasInterpreter200, the CNC code is the raw code unchanged.
            if (mMachine == null || SpindleInfos_Spindles == null || 
                mMachine.IsSpindleConfigurable || !mMachine.HasInterpreter200)
            {
                CncFirstMCode = FirstMCode;
                return;
            }

            // The quotient from a resource-read divisor picks the spindle, and the remainder from
            // a resource-read modulus becomes a suffix formatted with a resource format string.
            int cncMCodeMinValue = FirstMCode / ResourceBlobReader.ReadInt32(6760);
            int modulo = FirstMCode % ResourceBlobReader.ReadInt32(6764);
            string cncMCodeSuffix = modulo.ToString(ResourceStringReader.ReadString(21456));

            // Takes the first spindle whose SpindleMachineIndex equals the quotient formatted with
            // a resource string; with no match, it falls back to the raw code.
            var spindle = SpindleInfos_Spindles.FirstOrDefault(c => c.SpindleMachineIndex == string.Format(ResourceStringReader.ReadString(50593), cncMCodeMinValue));
            if (spindle == null)
            {
                CncFirstMCode = FirstMCode;
                return;
            }

            int cncFirstMCodeValue = 0;
            // Joins a slice of the spindle's M03MachineValue (offset and length read from
            // resources) with the suffix and parses the result; M03MachineValue must be long
            // enough for that slice.
            if (int.TryParse(spindle.M03MachineValue.Substring(ResourceBlobReader.ReadInt32(6768), ResourceBlobReader.ReadInt32(6772)) + cncMCodeSuffix, out cncFirstMCodeValue))
            {
                CncFirstMCode = cncFirstMCodeValue;
            }
            else
            {
                CncFirstMCode = FirstMCode;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invoke blocks the caller until the dispatcher runs the handlers at ApplicationIdle
        /// priority, so subscribers always run on the main window's thread.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                // The inner null check is still needed because a subscriber may be removed before
                // the queued action runs.
                CommonAccess.DispatcherFromMainWindow.Invoke(DispatcherPriority.ApplicationIdle,
                   new Action(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName))));
            }          
        }
    }
}
