/*
 * Base for selectable parameter values: it holds a checkbox selection flag that reports each
 * change to the UI, and it drives the processed flag through Select and ResetSelect.
 */
using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values
{
    public abstract partial class CncParameterValueBase : CncValueBase
    {
        private bool m_CheckBoxIsSelected;

        protected CncParameterValueBase()
        {
            // New values count as processed, so only ResetSelect turns the flag off.
            this.SetProcessed(true);
        }

        public abstract override void Replace(CncValueBase _Value, bool _TakeFromNC = false);

        public bool IsSelected
        {
            get { return m_CheckBoxIsSelected; }
            set
            {
                m_CheckBoxIsSelected = value;
                // The UI notification fires on every assignment, even when the value does not
                // change.
                this.NotifyValueHasChangedUI(ProcessMementoHistoryNames.CHECK_BOX_HAS_CHANGED);
            }
        }

        /// <summary>
        /// Marks the given value as processed, not this instance. Passing null does nothing.
        /// </summary>
        public virtual void Select(CncParameterValueBase _Value)
        {
            if (_Value != null)
            {
                _Value.SetProcessed(true);
            }
        }

        public virtual void ResetSelect()
        {
            this.SetProcessed(false);
        }
    }
}
