/*
 * Interprets a normal linear move that can carry an optional chamfer. CreateInstance builds a
 * fresh instance from a parsed code element. InitializeFeed sets the movement's computed and
 * nominal feeds from the current channel's state. ProcessAuxiliaryParameters turns the chamfer
 * parameters into a chamfer definition stored on the channel and pushes this function onto the
 * channel's feed-function stack. CheckFeed lowers the computed feed of a linear movement to what
 * the moving axes' maximum feeds allow along its direction. Each method that needs channel state
 * looks it up by the interpretation data's CurrentChannelIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    [Obnotec.ISIS.ISOAnalyzer.Data.Functions.Function(HelpIdent = "G001",
        Name = "ISOAnalyzerNormalLinearMoveName")]
    public partial class NormalLinearMove : LinearMoveFunction
    {
        #region Constructors

        /// <summary>
        /// Builder.
        /// </summary>
        public NormalLinearMove()
        {
            // Each chamfer parameter starts non-null with a localized label, so the null checks
            // below become false only if something assigns null to these properties afterwards.
            LinearChamferValue = new FunctionParameter<double>(Texts.GetInstance().GetText(11358));
            CircularChamferValue = new FunctionParameter<double>(Texts.GetInstance().GetText(11370));
            ChamferFeed = new FunctionParameter<double>(Texts.GetInstance().GetText(9089));

            // When true, IsChamferExist reports false and ProcessAuxiliaryParameters skips all
            // chamfer handling.
            m_IsChamferFeedManual = false;
        }

        #endregion Constructors

        #region Private Members

        bool m_IsChamferFeedManual;

        #endregion Private Members

        #region Implementation of Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.LinearMoveFunction

        public override void InitializeFeed(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement _Movement, InterpretationDataGeneral _InterpretationData,
            Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result)
        {
            var myInterpretData = _InterpretationData;

            // If no channel entry has the current index, this yields the default value of the
            // entry's value type rather than throwing.
            var myChannelStatus = _InterpretationData.ChannelStates.FirstOrDefault(_fChannel => _fChannel.Key == myInterpretData.CurrentChannelIndex).Value;

            // An explicit feed is also stored as the channel's virtual feed, which is the value
            // the else branch reads for a move without a feed parameter.
            if (FeedRate != null)
            {
                _Movement.NominalComputedFeed = GetFunctionParameterValue(FeedRate, myInterpretData, _Result);
                myChannelStatus.SetVirtualFeed(GetFunctionParameterValue(FeedRate, myInterpretData, _Result));
            }
            else _Movement.NominalComputedFeed = myChannelStatus.GetVirtualFeed();

            // The nominal feed always comes from the channel, whether or not this block programs a
            // feed.
            _Movement.NominalFeed = myChannelStatus.GetNominalFeed();
        }

        /// <summary>
        /// Every code element gets its own instance, so parameters parsed for one block are kept
        /// apart from other blocks.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var myNormalLinearMove = new NormalLinearMove();
            myNormalLinearMove.ParseCodeElement(_FunctionCodeElement);
            return myNormalLinearMove;
        }

        #endregion Implementation of Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.LinearMoveFunction

        #region Implementation of Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.INormalLinearFunction

        /// <summary>
        /// Returns false only when a chamfer parameter is present and the chamfer feed is marked
        /// manual; with no chamfer parameter it returns true.
        /// </summary>
        public override bool IsChamferExist()
        {
            if (LinearChamferValue != null || CircularChamferValue != null)
                return m_IsChamferFeedManual == false;
            return true;
        }

        public override void ProcessAuxiliaryParameters(InterpretationDataGeneral _InterpretationData,Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result,
            double _DefaultChamferFeed)
        {
            var myInterpretData = _InterpretationData;

            var myChannelStatus = _InterpretationData.ChannelStates.FirstOrDefault(_fChannel => _fChannel.Key == myInterpretData.CurrentChannelIndex).Value;

            #region Chamfer

            if (LinearChamferValue != null || CircularChamferValue != null)
            {
                if (m_IsChamferFeedManual == false)
                {
                    // A chamfer size of zero means no chamfer, so the method returns before
                    // anything is stored on the channel or pushed on the stack.
                    if (LinearChamferValue != null && GetFunctionParameterValue(LinearChamferValue, myInterpretData, _Result) == 0) return;
                    if (CircularChamferValue != null && GetFunctionParameterValue(CircularChamferValue, myInterpretData, _Result) == 0) return;


                    var myChamferDef = new Chamfer.ComputeChamfer();

                    if (LinearChamferValue != null)
                    {
                        myChamferDef.SetAngleSize(GetFunctionParameterValue(LinearChamferValue, myInterpretData, _Result));
                        myChamferDef.SetChamferType(Chamfer.EnumChamferType.AngleChamfer);
                    }
                    // When both parameters are present this block runs second, so its size and
                    // radius type are the last values passed to the chamfer definition.
                    if (CircularChamferValue != null)
                    {
                        myChamferDef.SetAngleSize(GetFunctionParameterValue(CircularChamferValue, myInterpretData, _Result));
                        myChamferDef.SetChamferType(Chamfer.EnumChamferType.RadiusChamfer);
                    }


                    // An explicit chamfer feed takes precedence; otherwise the caller's default
                    // chamfer feed is used.
                    myChamferDef.SetChamferFeed(ChamferFeed != null ? GetFunctionParameterValue(ChamferFeed, myInterpretData, _Result) : _DefaultChamferFeed);

                    if (ChamferFeed != null)
                    {
                        // A chamfer feed outside the feed-function state is recorded as an error
                        // in the result rather than thrown, and processing continues.
                        if (myInterpretData.MovementFeedState.IsInFeedFunctionState() == false)
                        {
                            var myException = new InterpreterException(Texts.GetInstance().GetText(31027), null);
                            myException.CodeElement = ChamferFeed.CodeElement;
                            _Result.Exceptions.Add(myException);
                        }
                    }

                    myChannelStatus.CurrentChamfer = myChamferDef;

                    // With more than one computed axis set queued and no Index, the first set
                    // becomes the current one and is removed from the queue.
                    if (m_ComputedAxisValuesList.Count > 1)
                    {
                        if (Index == null)
                        {
                            m_ComputedAxisValues = m_ComputedAxisValuesList.First();
                            m_ComputedAxisValuesList.RemoveAt(0);
                        }
                    }

                    myChannelStatus.FeedFunctionStatesStack.Push(this);
                }
            }

            #endregion Chamfer
        }

        #endregion Implementation of Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.INormalLinearFunction

        /// <summary>
        /// Returns true only when the computed feed was lowered; non-linear movements are left
        /// untouched and return false.
        /// </summary>
        public override bool CheckFeed(InterpretationDataGeneral _InterpretationData, Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement _Movement)
        {
            var myResult = false;

            if (_Movement.MovementType == EnumMovementType.Linear)
            {
                var myVelocityMotionVector = new Dictionary<Axis, double>();
                // Only axes that actually move contribute, with displacement taken as origin minus
                // destination; an axis appearing in two segments would make Add throw.
                foreach (var mySegment in _Movement.Dislocation)
                    if (Math.Abs((mySegment.Origin - mySegment.Destination)) > 0)
                        myVelocityMotionVector.Add(mySegment.Axis, mySegment.Origin-mySegment.Destination);

                var mySumQuadratic = 0.0;
                if(myVelocityMotionVector.Count==1)
                {
                    var myVector=myVelocityMotionVector.First();
                    // With one moving axis the limit is simply that axis's maximum feed.
                    mySumQuadratic = myVector.Key.MaxFeed;
                }
                else if(myVelocityMotionVector.Count==2)
                {
                    // Which axis counts as abscissa and which as ordinate follows the dictionary's
                    // enumeration order.
                    var myVectorOrdinate = myVelocityMotionVector.Last();
                    var myVectorAbscissa = myVelocityMotionVector.First();
                    // Example: displacements 3 and 4 give cos 0.6 and sin 0.8; with maximum feeds
                    // 1000 and 2000 the components are 600 and 1600, so the limit is sqrt(360000 +
                    // 2560000), about 1708.8.
                    var myAngle = Math.Atan2(myVectorOrdinate.Value, myVectorAbscissa.Value);
                    var myAbscissaFeed = myVectorAbscissa.Key.MaxFeed * Math.Cos(myAngle);
                    var myOrdinateFeed = myVectorOrdinate.Key.MaxFeed * Math.Sin(myAngle);
                    mySumQuadratic = Math.Sqrt(myAbscissaFeed * myAbscissaFeed + myOrdinateFeed * myOrdinateFeed);
                }
                else if(myVelocityMotionVector.Count==3)
                {
                    var myVectorAbscissa = myVelocityMotionVector.First();
                    var myVectorOrdinate = myVelocityMotionVector.ElementAt(1);
                    var myCoordinate = myVelocityMotionVector.Last();
                    // The three-axis case splits the direction into an angle within the first two
                    // axes' plane and an elevation toward the third axis, then combines the plane
                    // limit and the third axis's limit the same way as the two-axis case.
                    var myPlaneAngle = Math.Atan2(myVectorOrdinate.Value, myVectorAbscissa.Value);
                    var myPlaneLength = Math.Sqrt(myVectorAbscissa.Value * myVectorAbscissa.Value + myVectorOrdinate.Value * myVectorOrdinate.Value);
                    var myElevationAngle = Math.Atan2(myCoordinate.Value, myPlaneLength);
                    var myAbscissaFeed = myVectorAbscissa.Key.MaxFeed * Math.Cos(myPlaneAngle);
                    var myOrdinateFeed = myVectorOrdinate.Key.MaxFeed * Math.Sin(myPlaneAngle);
                    var myPlaneFeed = Math.Sqrt(myAbscissaFeed * myAbscissaFeed + myOrdinateFeed * myOrdinateFeed);
                    var myPlaneSlice = myPlaneFeed * Math.Cos(myElevationAngle);
                    var myCoordinateFeed = myCoordinate.Key.MaxFeed * Math.Sin(myElevationAngle);
                    mySumQuadratic = Math.Sqrt(myPlaneSlice * myPlaneSlice + myCoordinateFeed * myCoordinateFeed);
                }

                // With no moving axis or more than three, the feed is left as is; the limit is
                // rounded to three decimals only for this comparison, while the unrounded value is
                // what gets stored.
                if (myVelocityMotionVector.Count >= 1 && myVelocityMotionVector.Count <= 3 &&
                    Math.Round(mySumQuadratic, 3) < _Movement.NominalComputedFeed)
                {
                    _Movement.NominalComputedFeed =mySumQuadratic;
                    myResult = true;
                }

            }

            return myResult;
        }

        #region Properties

        /// <summary>
        /// Optional length parameter whose value becomes the size of an angle chamfer.
        /// </summary>
        [FunctionParameter(IsOptional = true, UnitType = EnumUnitType.Length,
            Name = "ISOAnalyzerNormalLinearMoveLinearChamferValueName")]
        public FunctionParameter<double> LinearChamferValue
        {
            get;
            set;
        }

        /// <summary>
        /// Optional length parameter whose value becomes the size of a radius chamfer.
        /// </summary>
        [FunctionParameter(IsOptional = true, UnitType = EnumUnitType.Length,
            Name = "ISOAnalyzerNormalLinearMoveCircularChamferValueName")]
        public FunctionParameter<double> CircularChamferValue
        {
            get;
            set;
        }

        /// <summary>
        /// Optional feed used for the chamfer; setting it while not in the feed-function state adds
        /// an interpreter error.
        /// </summary>
        [FunctionParameter(IsOptional = true, UnitType = EnumUnitType.Feed,
            Name = "ISOAnalyzerNormalLinearMoveCircularChamferFeedName")]
        public FunctionParameter<double> ChamferFeed
        {
            get;
            set;
        }

        #endregion
    }
}
