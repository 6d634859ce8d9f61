/*
 * An exception for a wrapped NC function call that failed, holding the function name and its
 * return code. The public constructor builds the message from an embedded format string. Derived
 * classes pass their own finished message through the protected constructor.
 */
using System;

namespace TISIS.MachineBackend.Access.Exceptions
{
    public class NcFunctionWrapperErrorException : Exception
    {
        private readonly string mFunctionName;
        private readonly int mFunctionReturn;

        /// <summary>
        /// The only mutable field; callers can set it after construction. It is not part of
        /// Message, which the base constructor fixes.
        /// </summary>
        private string mAdditionalInfo;

        public NcFunctionWrapperErrorException(string _FunctionName, int _FunctionReturn)
            : base(string.Format(Holders.EmbeddedStringReader.ReadString(396), _FunctionReturn, _FunctionName))
        {
            mFunctionName = _FunctionName;
            mFunctionReturn = _FunctionReturn;
        }

        protected NcFunctionWrapperErrorException(string _FunctionName, int _FunctionReturn, string _Message)
            : base(_Message)
        {
            mFunctionName = _FunctionName;
            mFunctionReturn = _FunctionReturn;
        }

        public string FunctionName => mFunctionName;
        public int FunctionReturn => mFunctionReturn;

        public string AdditionalInfo
        {
            get => mAdditionalInfo;
            set => mAdditionalInfo = value;
        }
    }
}
