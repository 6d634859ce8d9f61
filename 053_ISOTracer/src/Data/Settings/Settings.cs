/*
 * General settings group holding a serialized LCID that raises change notification on every set.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ISOTracer.Data.Settings
{
    [DataContract(Name = "Settings")]
    public sealed class Settings : SettingsBase
    {
        private int m_Lcid;
        public Settings()
        {
            DefaultValue();
        }
        [DataMember]
        public int LCID
        {
            get { return m_Lcid; }
            set
            {
                m_Lcid = value;
                OnPropertyChanged(); ;
            }
        }
        public override void DefaultValue()
        {
            // Only an unset LCID of 0 is replaced, by 9; any other value survives, so a reset
            // keeps a chosen LCID.
            if(LCID == 0)
            {
                LCID = 9;
            }
        }
    }
}
