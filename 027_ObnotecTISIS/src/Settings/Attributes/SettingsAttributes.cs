using System;

namespace Obnotec.TISIS.Settings.Attributes
{
    /// <summary>
    /// Indicates that this options section uses default settings and references them
    /// </summary>
    public class DefaultSettingsAttribute : SettingsAttributeBase
    {
        public DefaultSettingsAttribute(bool _DoNotMerge = false)
            : base(_DoNotMerge)
        {
        }
    }

    /// <summary>
    /// Marks a property whose options section does not use the default settings; the bool only sets
    /// the DoNotMerge flag shared by all these attributes.
    /// </summary>
    public class IgnoreDefaultSettingsAttribute : SettingsAttributeBase
    {
        public IgnoreDefaultSettingsAttribute(bool _DoNotMerge = false)
            : base(_DoNotMerge)
        {
        }
    }

    /// <summary>
    /// Only properties can carry these attributes, and the usage applies to every derived
    /// attribute.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public abstract partial class SettingsAttributeBase : System.Attribute
    {
        protected SettingsAttributeBase(bool _DoNotMerge = false)
        {
            this.DoNotMerge = _DoNotMerge;
        }

        /// <summary>
        /// Set once through the constructor and read-only afterwards; false unless a derived
        /// attribute passes true.
        /// </summary>
        public bool DoNotMerge { get; }
    }
    /// <summary>
    /// Indicates that this options section uses global default settings and references them
    /// </summary>
    public class GlobalSettingsAttribute : SettingsAttributeBase
    {
        public GlobalSettingsAttribute(bool _DoNotMerge = false)
            : base(_DoNotMerge)
        {
        }
    }
}
