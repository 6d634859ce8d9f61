/*
 * Reports a failed CNC data access. The function name and return code are kept in the base class,
 * and the CncData descriptor is kept here. All three are formatted into the message from an
 * embedded template.
 */
using TISIS.MachineBackend.Common.Data;

namespace TISIS.MachineBackend.Access.Exceptions
{
    public class DataAccessErrorException: NcFunctionWrapperErrorException
    {
        private readonly CncData mCncData;

        public DataAccessErrorException(string _FunctionName, int _FunctionReturn, CncData _CncData)
            : base(_FunctionName, _FunctionReturn, string.Format(Holders.EmbeddedStringReader.ReadString(317), _FunctionReturn, _FunctionName, _CncData))
        {
            mCncData = _CncData;
        }

        public CncData CncData => mCncData;
    }
}
