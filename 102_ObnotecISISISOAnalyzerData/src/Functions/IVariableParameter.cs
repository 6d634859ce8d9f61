/*
 * Parameter bound to a numbered variable, whose number can be set.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public interface IVariableParameter
    {
        int VariableNumber { get; set; }
    }
}
