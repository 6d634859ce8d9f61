/*
 * Drives the wizard-style flow between the app's screens. The constructor builds a fixed map from
 * EnumStepView to step objects, each carrying its own Next and Previous delegates that decide
 * where to go, and starts on the Welcome step. NextStep, PreviousStep and GoToStep look up the
 * target in that map, tell the target's view it is being entered where they do so, and then set
 * CurrentStepView, whose change notification lets bound UI switch screens. Multi-view flows finish
 * through their EndCommand, which calls End, and leave through Cancel or ReturnToDrawing; Reset
 * and Dispose pass on to every step.
 */
using ISOTracer.Views.Background;
using ISOTracer.Views.Draw;
using ISOTracer.Views.Origin;
using ISOTracer.Views.Scaling;
using ISOTracer.Views.Welcome;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Common.Utils;

namespace ISOTracer.Steps;

/// <summary>
/// The function manager.
/// </summary>
public class StepManager : INotifyPropertyChanged, IDisposable
{
    #region Fields

    /// <summary>
    /// Backing field for CurrentStepView; NextStep and PreviousStep read it directly to ask the
    /// current step where to go.
    /// </summary>
    private IStep m_CurrentStepView;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="StepManager"/> class.
    /// </summary>
    public StepManager()
    {
        // Welcome is added first, and Cancel relies on that by taking Steps.First() as the start
        // step.
        Steps = new Dictionary<EnumStepView, IStep>
        {
            {
                EnumStepView.Welcome, new SingleStep
                {
                    View = new WelcomeScreenView
                    {
                        StepManager = this
                    },
                    Previous = () =>
                    {
                        Reset();
                        return EnumStepView.Welcome;
                    },
                    Next = _Result =>
                    {
                        // Code 0 from the welcome screen starts the background, scaling and origin
                        // setup; any other code, e.g. 1, skips straight to drawing.
                        if (_Result.CodeResult == 0)
                        {
                            return EnumStepView.DrawingInitialization;
                        }
                        else
                        {
                            return EnumStepView.Draw; 
                        }
                    }
                }
            },
            {
                EnumStepView.DrawingInitialization, new MultiStep
                {
                    Next = result =>
                    {
                        return EnumStepView.Draw;
                    },
                    Previous = () =>
                    {
                        return EnumStepView.Welcome;
                    },
                    Views = new List<IStepView>
                    {
                        new BackgroundPlacementView(),
                        new ScalingView(),
                        new SetOriginView()
                    },
                    EndCommand = new RelayCommand(_Results =>
                    {
                        // The command parameter is handed to End, which moves on only if it is a
                        // list of SharedObject.
                        End(_Results);
                    }, _ => true),
                    CancelCommand = new RelayCommand(_ =>
                    {
                        Cancel();
                    }, _ => true)
                }
            },
            {
                EnumStepView.Draw, new SingleStep
                {
                    Next = result =>
                    {
                        // Null tells NextStep to stay put, so Draw has no following step.
                        return null;
                    },
                    Previous = () =>
                    {
                        // Leaving the drawing clears every step before showing the welcome screen
                        // again.
                        Reset();
                        return EnumStepView.Welcome;
                    },
                    View = new ISOTracerView
                    {
                        StepManager = this
                    }
                }
            },
            {
                EnumStepView.Scaling, new MultiStep
                {
                    Next = result =>
                    {
                        return EnumStepView.Draw;
                    },
                    Previous = () =>
                    {
                        return EnumStepView.Draw;
                    },
                    Views = new List<IStepView>
                    {
                        new ScalingView(),
                        new SetOriginView()
                    },
                    EndCommand = new RelayCommand(_Results =>
                    {
                        End(_Results);
                    }, _ => true),
                    CancelCommand = new RelayCommand(_ =>
                    {
                        // Unlike the setup flow, cancelling a rescale returns to drawing without
                        // resetting anything.
                        ReturnToDrawing();
                    }, _ => true)
                }
            }
        };

        CurrentStepView = Steps[EnumStepView.Welcome];
    }


    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the Steps.
    /// </summary>
    public Dictionary<EnumStepView, IStep> Steps 
    { 
        get; 
        set; 
    }

    /// <summary>
    /// Gets or sets the Initialization View.
    /// </summary>
    public IStep CurrentStepView
    {
        get
        {
            return m_CurrentStepView;
        }
        set
        {
            m_CurrentStepView = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The on property updated.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region 

    #endregion

    #region Methods
    /// <summary>
    /// Turns the collected values into a StepResult with code 0 and advances; any other parameter
    /// type, including null, is ignored.
    /// </summary>
    public void End(object _Results)
    {
        if (_Results is IList<SharedObject> values)
        {
            NextStep(new StepResult(0,values.ToArray()));
        }
    }

    public void Cancel()
    {
        Reset();
        CurrentStepView = Steps.First().Value;
    }

    public void ReturnToDrawing()
    {
        // The null params argument is passed as a null array, so the drawing view receives code 0
        // with a null Results array.
        GoToStep(EnumStepView.Draw, new StepResult(0, null));
    }

    /// <summary>
    /// The go to next step.
    /// </summary>
    /// <param name="_Result">The result of the current one.</param>
    public void NextStep(StepResult _Result)
    {
        // Every step's Next must be set, as it is invoked without a null check.
        EnumStepView? stepView = m_CurrentStepView.Next.Invoke(_Result);

        if (stepView == null)
        {
            return;
        }

        IStep step = Steps[stepView.Value];

        // Only single-view targets are told they are being entered; a multi-view target, such as
        // the setup flow reached from Welcome with code 0, is shown without OnNavigateTo, unlike
        // in GoToStep.
        if (step is SingleStep singleStep)
        {
            singleStep.View.OnNavigateTo(_Result.CodeResult, _Result.Results);
        }

        CurrentStepView = step;
    }

    /// <summary>
    /// The go to previous step.
    /// </summary>
    public void PreviousStep()
    {
        // Going back does not call OnNavigateTo on the target view.
        EnumStepView? stepView = m_CurrentStepView.Previous.Invoke();

        if (stepView == null)
        {
            return;
        }

        IStep step = Steps[stepView.Value];

        CurrentStepView = step;
    }

    /// <summary>
    /// Goto to step.
    /// </summary>
    /// <param name="_Step">The step to go</param>
    public void GoToStep(EnumStepView _Step, StepResult _Result)
    {
        // An EnumStepView with no entry in Steps throws KeyNotFoundException.
        IStep step = Steps[_Step];

        if (step is MultiStep multiStep)
        {
            // A multi-view step is entered at its first view, so that view alone receives the code
            // and results.
            multiStep.Views[0].OnNavigateTo(_Result.CodeResult, _Result.Results);
        }
        else if(step is SingleStep singleStep)
        {
            singleStep.View.OnNavigateTo(_Result.CodeResult, _Result.Results);
        }

        CurrentStepView = step;
    }

    /// <summary>
    /// The reset.
    /// </summary>
    public void Reset()
    {
        foreach (IStep step in Steps.Values)
        {
            step.Reset();
        }
    }

    public void Dispose()
    {
        foreach (IStep step in Steps.Values)
        {
            step.Dispose();
        }
    }

    /// <summary>
    /// The on close.
    /// </summary>
    /// <param name="_CancelEventArgs">The cancel event.</param>
    public void Close(CancelEventArgs _CancelEventArgs)
    {
        // Handlers of Closing may set Cancel on the same args, which the caller can read after
        // this returns.
        OnClosing(_CancelEventArgs);
    }

    /// <summary>
    /// The on property updated.
    /// </summary>
    /// <param name="_PropertyName">The property name.</param>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    /// <summary>
    /// The on closing event.
    /// </summary>
    public event EventHandler<CancelEventArgs> Closing;

    /// <summary>
    /// The on closing event.
    /// </summary>
    /// <param name="_CancelEventArgs">The cancel event args.</param>
    protected virtual void OnClosing(CancelEventArgs _CancelEventArgs)
    {
        Closing?.Invoke(this, _CancelEventArgs);
    }
    #endregion
}
