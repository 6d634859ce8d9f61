using TISIS.MachineBackend.Common.Data;

namespace TISIS.MachineBackend.Access.Exceptions
{
    /// <summary>
    ///     Erreur d'un appel Focas sur une donnée CNC : fonction (ou texte de l'appelant), code retour et donnée.
    /// </summary>
    public class FocasException : NcFunctionWrapperErrorException
    {
        private readonly CncData mCncData;

        public FocasException(string _FunctionName, int _FunctionReturn, CncData _CncData)
            : base(_FunctionName, _FunctionReturn, _FunctionName + ": " + _FunctionReturn + (_CncData == null ? "" : " (" + _CncData + ")"))
        {
            mCncData = _CncData;
        }

        public CncData CncData => mCncData;
    }

    /// <summary>Erreur de lecture des diagnostics.</summary>
    public class FwTisisException : FocasException
    {
        public FwTisisException(string _FunctionName, int _FunctionReturn, CncData _CncData) : base(_FunctionName, _FunctionReturn, _CncData) { }
    }

    /// <summary>Erreur d'accès aux variables macro.</summary>
    public class CncDataException : FocasException
    {
        public CncDataException(string _FunctionName, int _FunctionReturn, CncData _CncData) : base(_FunctionName, _FunctionReturn, _CncData) { }
    }

    /// <summary>
    ///     Erreurs remontées par les accès paramètres.
    /// </summary>
    public static class FocasWarningExceptionHandler
    {
        public static FocasException HandleApiErrorCode(string _Message, short _ApiErrorCode, CncData _CncData)
        {
            return new FocasException(_Message, _ApiErrorCode, _CncData);
        }
    }

    /// <summary>
    ///     Erreurs remontées par les accès PMC.
    /// </summary>
    public static class ObnotecExceptionLocaliser
    {
        public static FocasException CreateObnotecException(string _Message, short _ErrorCode, CncData _CncData = null)
        {
            return new FocasException(_Message, _ErrorCode, _CncData);
        }
    }
}
