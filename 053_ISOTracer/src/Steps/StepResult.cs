namespace ISOTracer.Steps;

/// <summary>
/// The step result.
/// </summary>
public class StepResult
{
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="StepResult"/> class.
    /// </summary>
    /// <param name="_CodeResult">
    /// The code result.
    /// </param>
    /// <param name="_Results">
    /// The results.
    /// </param>
    public StepResult(int _CodeResult, params SharedObject[] _Results)
    {
        // With params, passing null leaves Results null rather than an empty array, as
        // ReturnToDrawing does.
        CodeResult = _CodeResult;
        Results = _Results;
    }

    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the code result.
    /// </summary>
    public int CodeResult
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the results.
    /// </summary>
    public SharedObject[] Results
    {
        get;
        set;
    }
    #endregion
}
