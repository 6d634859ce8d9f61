/*
 * Plain data record for one spindle position, extending PositionBase with a MachineAction, a
 * numeric value and a flag for rotary-axis positions. The empty constructor leaves these at null,
 * 0.0 and false.
 */
namespace TISIS.Generator.Data {
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    
    
    public partial class SpindlePosition : PositionBase {
        
        private Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction machineAction;
        
        private double value;
        
        private bool isRotaryAxisPosition;
        
        public SpindlePosition() {
        }
        
        public Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction MachineAction {
            get {
                return machineAction;
            }
            set {
                machineAction = value;
            }
        }
        
        public double Value {
            get {
                return this.value;
            }
            set {
                // The this. qualifier is required because the field shares its name with the
                // setter's implicit value parameter.
                this.value = value;
            }
        }
        
        public bool IsRotaryAxisPosition {
            get {
                return isRotaryAxisPosition;
            }
            set {
                isRotaryAxisPosition = value;
            }
        }
    }
}
