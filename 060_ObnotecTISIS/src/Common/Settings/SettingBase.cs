/*
 * Base for settings objects that raise change notifications and can undo a batch of edits.
 * BeginUpdate starts recording, and while recording the two-argument OnPropertyChanged keeps each
 * property's first old value. RollBack writes those values back through reflection, and Commit
 * only stops recording. Only properties whose setters pass the old value can be restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Common.Settings
{
    public abstract partial class SettingBase : INotifyPropertyChanged, ICloneable
    {

        #region Interface overwrite
        public abstract void ResetDefault();
        /// <summary>
        /// The copy is shallow, so a clone shares the recorded-values dictionary and copies the
        /// update flag.
        /// </summary>
        public virtual object Clone() { return MemberwiseClone(); }
        public abstract void UpgradeVersion(int _CurrentVersion, int _NewVersion);
        #endregion


        #region Private types and constante

        private bool mInUpdate;
        private IDictionary<string, object> mOriginalValues;

        #endregion

        #region Methods

        /// <summary>
        /// Each call discards values recorded by an earlier update.
        /// </summary>
        public virtual void BeginUpdate()
        {
            mOriginalValues = new Dictionary<string, object>();
            mInUpdate = true;
        }

        /// <summary>
        /// Requires a prior BeginUpdate, since the dictionary is null until then.
        /// </summary>
        public virtual void RollBack()
        {
            foreach (KeyValuePair<string, object> vKeyValue in mOriginalValues)
            {
                PropertyInfo vInfoProperty = this.GetType().GetProperty(vKeyValue.Key);

                // Keys with no public property of that name are skipped.
                if (vInfoProperty != null)
                {
                    vInfoProperty.SetValue(this, vKeyValue.Value, null);
                }
            }
            // Cleared only after the loop, so notifications raised while restoring find their keys
            // already present and change nothing.
            mInUpdate = false;
        }

        public virtual void Commit()
        {
            mInUpdate = false;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName, object _OldValue)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
            if (mInUpdate)
            {
                // Keeps only the first old value, e.g. A going 1 to 2 to 3 stores 1, and rollback
                // restores 1.
                if (!mOriginalValues.ContainsKey(_PropertyName))
                {
                    mOriginalValues[_PropertyName] = _OldValue;
                }
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

    }
}
