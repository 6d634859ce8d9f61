// Members the machining cycles (src/Cycles/: G939, G944) call on their macro base under names it
// does not declare; each forwards to the MacroFunctionBase member its name and argument types point to.
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>True when the letter has a value in the block (G939, G944: <see cref="ParameterHasValue"/>).</summary>
        protected bool IsEmptyParameterValue(string _ParameterName)
        {
            return ParameterHasValue(_ParameterName);
        }

        /// <summary>
        /// Reads the integer letter that activates the function, <paramref name="defaultValue"/> when it is absent
        /// (<see cref="IntArgumentInitialyzer"/>). Keeping the value from block to block (modal, not reset) needs a store no
        /// caller names, so that mode throws.
        /// </summary>
        protected void ActivationAndInterpreteParameter(string _ParameterName, out int _Value, string caption = null, int? defaultValue = null, bool autoReset = true, bool interpreteParameterModal = false)
        {
            if (interpreteParameterModal && !autoReset)
                throw new System.NotSupportedException("The modal store of ActivationAndInterpreteParameter is not determined.");
            _Value = 0;
            IntArgumentInitialyzer(ref _Value, _ParameterName, true, false, defaultValue);
        }

        /// <summary>Axis values of the block the function writes; no caller names the store.</summary>
        protected object BlockAxisValues
        {
            get { throw new System.NotSupportedException("The target of BlockAxisValues is not determined."); }
        }

        /// <summary>Opens a section of the function's trace log (G939's [LOG] lines).</summary>
        protected void LogAddSection(string _Section)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("[{0}] {1}", this, _Section));
        }

        /// <summary>Closes the section of the trace log opened by <see cref="LogAddSection"/>.</summary>
        protected void LogAddSectionEndL()
        {
            System.Diagnostics.Trace.WriteLine(string.Format("[{0}] -", this));
        }

        /// <summary>Logs a value the function sends, under its letter.</summary>
        protected void LogAddSend(string _ParameterName, object _Value)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("[{0}] {1} = {2}", this, _ParameterName, _Value));
        }

        /// <summary>Reports the message of the given localization key with its values (<see cref="SetWarning"/>).</summary>
        protected void LogAddSent(string _LocalizationText, List<object> _Values = null)
        {
            SetWarning(_LocalizationText, _Values);
        }
    }
}
