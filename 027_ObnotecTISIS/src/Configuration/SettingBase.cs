/*
 * SettingBase gives each settings group change notification and a simple update transaction.
 * BeginUpdate starts a fresh record, and each change reported through the two-argument
 * OnPropertyChanged stores the property's first old value under its name. RollBack writes those
 * values back through reflection, and Commit just stops recording. Derived classes supply
 * defaults, cloning and version upgrades.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Configuration
{
    public abstract class SettingBase : INotifyPropertyChanged, ICloneable
    {
        #region DEFINITIONS
        
        #endregion

        #region FIELDS
        
        bool mUpdateInProgress;

        /// <summary>
        /// Created by BeginUpdate and never cleared, so RollBack requires BeginUpdate to have been
        /// called at least once on this instance, or the foreach meets a null dictionary.
        /// </summary>
        IDictionary<String, Object> mProperties;

        #endregion

        #region PROPERTIES
        #endregion

        #region EVENTS

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(String _PropertyName, Object _OldValue)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));

            if (mUpdateInProgress == true)
            {
                // The first recorded value wins, so a property changed twice rolls back to its
                // value at BeginUpdate, not to the intermediate one.
                if (!mProperties.ContainsKey(_PropertyName))
                    mProperties.Add(_PropertyName, _OldValue);
            }
        }

        /// <summary>
        /// Only raises PropertyChanged and never records an old value, even during an update.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        #endregion

        #region INITIALIZATION
        #endregion

        #region OVERRIDES

        public abstract void ResetDefault();

        public abstract object Clone();

        public abstract void UpgradeVersion(int _CurrentVersion, int _NewVersion);

        #endregion

        #region METHODS

        public virtual void BeginUpdate()
        {
            mProperties = new Dictionary<string, object>();
            mUpdateInProgress = true;
        }

        public virtual void RollBack()
        {
            foreach (KeyValuePair<String, Object> lProperty in mProperties)
            { 
                // The lookup is by public property name. The setter call re-enters
                // OnPropertyChanged while the flag is still set, but the key is already present,
                // so the dictionary is not modified during the enumeration.
                PropertyInfo lPropertyInfo = GetType().GetProperty(lProperty.Key);
                
                if (lPropertyInfo != null)
                {
                    lPropertyInfo.SetValue(this, lProperty.Value, null);
                }
            }

            // The recorded values stay in the dictionary until the next BeginUpdate replaces it.
            mUpdateInProgress = false;
        }

        public virtual void Commit()
        {
            mUpdateInProgress = false;
        }

        #endregion
    }

}
