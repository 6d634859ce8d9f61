using System;

namespace Obnotec.TISIS.WebServices;

/// <summary>
/// Plain holder for a service call outcome; nothing ties Success to the other fields, so callers
/// must set them consistently.
/// </summary>
public partial class WebServiceResult
{
    private bool _bSuccess;
    private object _oResult;
    private string _sError_ID;
    private string _sMessage;
    private Exception _oException;

    /// <summary>
    /// Leaves every field at its default: Success false, all references null.
    /// </summary>
    public WebServiceResult()
    {

    }

    /// <summary>
    /// Удачный ли вызов Вебсервиса
    /// </summary>
    public bool Success
    {
        get { return this._bSuccess; }
        set { this._bSuccess = value; }
    }

    /// <summary>
    /// Результат выполнения метода Вебсервиса
    /// </summary>
    public object Result
    {
        get { return this._oResult; }
        set { this._oResult = value; }
    }

    /// <summary>
    /// Идентификатор ошибки
    /// </summary>
    public string Error_ID
    {
        get { return this._sError_ID; }
        set { this._sError_ID = value; }
    }

    /// <summary>
    /// Сообщение об ошибке
    /// </summary>
    public string Message
    {
        get { return this._sMessage; }
        set { this._sMessage = value; }
    }

    /// <summary>
    /// Информация об исключении
    /// </summary>
    public Exception Exception
    {
        // May be null even when Success is false.
        get { return this._oException; }
        set { this._oException = value; }
    }
}
