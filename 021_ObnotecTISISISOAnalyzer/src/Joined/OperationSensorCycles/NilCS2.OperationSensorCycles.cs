// Inputs of the machining station's PLC the G902 machine variants set (SetInputValue / SetInputValue2): the cycle state
// request, the part gripper (invert, back), dog A and ball screw A actions. Only passed on as keys of the operation
// input registers (OperationInputs).
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public enum NilCS2
    {
        CycleState_Request,
        MecSt_Part_Gripper_Invert,
        MecSt_Part_Gripper_Back,
        MecSt_Dog_A_Action,
        MecSt_Ball_Screw_A_Action
    }
}
