/*
 * Holds one stop code together with an IsActivable flag. Both are settable, and the empty
 * constructor leaves them at their type defaults.
 */
namespace SolroTro.OEE.DataModel.StopCode
{
    public class StopCodeConfiguration
    {
        public EnumStopCode StopCode { get; set; }
        public bool IsActivable { get;  set; }

        public StopCodeConfiguration()
        {
        }

        public StopCodeConfiguration(EnumStopCode _StopCode, bool _IsActivable)
        {
            StopCode = _StopCode;
            IsActivable = _IsActivable;
        }
    }
}
