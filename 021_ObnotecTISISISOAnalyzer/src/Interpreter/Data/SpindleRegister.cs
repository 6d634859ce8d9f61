/*
 * Holds the state of one spindle: its mode, value, tool, rotary axis state, part radius and
 * master/slave synchronization flags. The constructor takes its starting values from application
 * settings, and Clone copies every property into a new register.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class SpindleRegister : ICloneable
    {
        #region Constructor

        public SpindleRegister()
        {
            this.ToolInformation = new ToolInformation();
            // The starting axis state and both synchronization flags come from settings codes. A
            // synchronization code of zero turns the flag off, and any other value turns it on.
            this.RotaryAxisState = (EnumRotaryAxisState)isotornos.analisisinterprete.Properties.Settings.Default.CODE_UNBLOCK_AXIS;
            this.IsSynchronizedSlaveSpindle = (isotornos.analisisinterprete.Properties.Settings.Default.CODE_SYNCSLAVESPINDLE_ON != 0);
            this.IsSynchronizedMasterSpindle = (isotornos.analisisinterprete.Properties.Settings.Default.CODE_SYNCMASTERSPINDLE_ON != 0);
        }

        #endregion Constructor

        #region Public Properties

        public Spindle Spindle { get; set; }

        public EnumSpindleMode SpindleMode { get; set; }

        public double Value { get; set; }

        public ToolInformation ToolInformation { get; set; }

        public EnumRotaryAxisState RotaryAxisState { get; set; }
        public double PartRadius { get; set; }

        /// <summary>
        /// Master/Slave: Esclavo
        /// </summary>
        public bool IsSynchronizedSlaveSpindle { get; set; }

        /// <summary>
        /// Master/Slave: Maestro
        /// </summary>
        public bool IsSynchronizedMasterSpindle { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// This is a shallow copy. Spindle and ToolInformation are assigned, not duplicated, so
        /// when they are reference types the clone and the original share them. Every property is
        /// overwritten, so the settings defaults and the new ToolInformation made by the
        /// constructor do not survive.
        /// </summary>
        public object Clone()
        {
            var clone = new SpindleRegister();
            clone.Spindle = this.Spindle;
            clone.SpindleMode = this.SpindleMode;
            clone.Value = this.Value;
            clone.ToolInformation = this.ToolInformation;
            clone.RotaryAxisState = this.RotaryAxisState;
            clone.PartRadius = this.PartRadius;
            clone.IsSynchronizedSlaveSpindle = this.IsSynchronizedSlaveSpindle;
            clone.IsSynchronizedMasterSpindle = this.IsSynchronizedMasterSpindle;
            return clone;
        }

        #endregion Public Methods
    }
}
