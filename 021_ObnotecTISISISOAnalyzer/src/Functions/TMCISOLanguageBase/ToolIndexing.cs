/*
 * Interprets a G903 tool-indexing command: it reads the new tool number, geometry number, indexing
 * type and feed, then checks the new and current tools against the machine's tool list. When they
 * differ, it emits the blocks of a tool-set call, an optional linear move on the second axis, an
 * arc on the first axis and an optional linear move back. All these blocks go into a single
 * InterpreterResult. The channel's plane, feed mode, IFS and RPL flags are switched for these
 * moves and put back afterwards. Problems are recorded as InterpreterExceptions on the result
 * rather than thrown, and interpretation then carries on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(Name = "ISOAnalyzerG903_ToolIndexing", HelpIdent = "G903")]
    public partial class ToolIndexing : SimpleFunction
    {
        /// <summary>
        /// Each backing field is built in the constructor with its code element ID, so the
        /// properties are not null after construction.
        /// </summary>
        private FunctionParameter<int> newToolNumber;
        private FunctionParameter<int> newGeometryNumber;
        private FunctionParameter<int> indexingType;
        private FunctionParameter<double> indexingFeed;

        /// <summary>
        /// Required parameter, unlike the other three, which are marked IsOptional. LineOrder sets
        /// its position among the parameters.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerG903_ToolIndexingNewToolNumberName", LineOrder = 1,
            Description = "ISOAnalyzerToolIndexingNewToolGeometryDescription",
            IsToolNumber = true,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_T_ALL.png"
            )]
        public FunctionParameter<int> NewToolNumber
        {
            get => newToolNumber;
            set => newToolNumber = value;
        }
        /// <summary>
        /// Optional corrector number; when it is not given, C_NO_GEOMETRY is used in the combined
        /// tool key.
        /// </summary>
        [FunctionParameter
            (
                Name = "ISOAnalyzerG903_NewToolIndexingCorrectorToolNumberName",
                Description = "ISOAnalyzerToolIndexingNewGeometryDescription",
                LineOrder = 2, 
                IsOptional=true,
                Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_D_ALL.png",
                IsGeometryNumber=true
            )]
        public FunctionParameter<int> NewGeometryNumber
        {
            get => newGeometryNumber;
            set => newGeometryNumber = value;
        }
        /// <summary>
        /// Optional indexing type; it selects the axis pair and plane in the switch inside
        /// Interprete.
        /// </summary>
        [FunctionParameter
            (
                Name = "ISOAnalyzerG903_ToolIndexingName",
                Description = "ISOAnalyzerToolIndexingIndexingTypeDescription",
                LineOrder = 3,
                Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_A_ISO.png",
                IsOptional = true
            )]
        public FunctionParameter<int> IndexingType
        {
            get => indexingType;
            set => indexingType = value;
        }
        /// <summary>
        /// Optional feed, marked with the Feed unit type; when it is absent, the feed from
        /// GetFeedValue is used and the arcs also get an explicit ActiveFeed value.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerG903_ToolIndexingFeedrateName", LineOrder = 4,
            Description = "ISOAnalyzerToolIndexingIndexingFeedDescription",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_F_ALL.png",
            UnitType = EnumUnitType.Feed,
            IsOptional=true
            )]
        public FunctionParameter<double> IndexingFeed
        {
            get => indexingFeed;
            set => indexingFeed = value;
        }
        /// <summary>
        /// Ties each parameter to its code element ID. The feed is set through its field, which has
        /// the same effect because the property setter only stores the value.
        /// </summary>
        public ToolIndexing()
        {
            NewToolNumber = new FunctionParameter<int>(TMCISOCodeElementID.ToolIdentification);
            NewGeometryNumber = new FunctionParameter<int>(TMCISOCodeElementID.Corrector);
            IndexingType = new FunctionParameter<int>(TMCISOCodeElementID.ToolIndexing);
            indexingFeed = new FunctionParameter<double>(TMCISOCodeElementID.TemporaryFeedRate);
        }
        /// <summary>
        /// Returns a list holding one InterpreterResult. Its InitialState is taken before any
        /// sub-function runs and its final state after all of them, so the result covers every
        /// generated block.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the channel whose key equals ActualChannelID. Its current tool, axes and modal
            // flags are read and changed below.
            InterpretationDataChannel _InterpretationDataChannel = _InterpretationData.InterpretationDataChannels.
                FirstOrDefault(cfc => cfc.Key == _InterpretationData.ActualChannelID).Value;
            //
            List<InterpreterResult> Result = new List<InterpreterResult>();
            //
            InterpreterResult Ir = new InterpreterResult();
            Result.Add(Ir);
            Ir.Function = this;
            Ir.InitialState = _InterpretationData.ActualState;
            //
            int _newToolNumber = TMCISODefaultValues.C_NO_TOOL;
            int _newGeometryNumber = TMCISODefaultValues.C_NO_GEOMETRY;
            int _indexingType = (int)_InterpretationData.GetCSTOPParameterValue(TMCISOCodeElementID.ShortHandCode, TMCISODefaultValues.C_INDEXING_XZ);
            double newIndexingFeed = _InterpretationData.GetFeedValue(TMCISODefaultValues.C_FEED_0,
                TMCISODefaultValues.C_DEFAULT_INDEXING_FEED,
                TMCISODefaultValues.C_FEED_CHECK != 0,
                TMCISODefaultValues.C_FEED_LIMIT != 0);
            // Optimize gates each read. A missing tool number only logs an error; _newToolNumber
            // then stays C_NO_TOOL, so the tool check below skips all motion.
            if (Optimize(this.newToolNumber))
            {
                _newToolNumber = this.GetFunctionParameterValue<int>(this.newToolNumber, _InterpretationData, Ir);
            }
            else
            {
                List<InterpreterException> liste_erreurs = Ir.ExecutionExceptions;
                InterpreterException exception = new InterpreterException("ISOAnalyzerG903_ToolIndexingNewToolNumberNonPrevu", null);
                exception.CodeElement = this.FunctionParameterCodeElement;
                liste_erreurs.Add(exception);
            }

            if (Optimize(this.newGeometryNumber))
            {
                _newGeometryNumber = this.GetFunctionParameterValue<int>(this.newGeometryNumber, _InterpretationData, Ir);
            }
            if (Optimize(this.indexingType))
            {
                _indexingType = this.GetFunctionParameterValue<int>(this.indexingType, _InterpretationData, Ir);
            }
            if (Optimize(this.indexingFeed))
            {
                newIndexingFeed = this.GetFunctionParameterValue<double>(this.indexingFeed, _InterpretationData, Ir);
            }

            // Math.Abs lets a negative tool number pass this check as well, as long as its
            // magnitude is above C_NO_TOOL.
            if (Math.Abs(_newToolNumber) > TMCISODefaultValues.C_NO_TOOL)
            {
                // Builds one integer key from tool and geometry. If C_MAX_GEOMETRY_NB were 100,
                // tool 5 with geometry 2 would give 502. Keys stay distinct only while geometry
                // numbers stay below that multiplier.
                int _newToolIdentification =
                            _newToolNumber * TMCISODefaultValues.C_MAX_GEOMETRY_NB +
                            _newGeometryNumber;
                // The current tool is encoded the same way, so the two keys can be compared
                // directly and used to look up the tool list.
                int _toolID =
                    _InterpretationDataChannel.ActualToolIdentification.ToolNumber * TMCISODefaultValues.C_MAX_GEOMETRY_NB +
                    _InterpretationDataChannel.ActualToolIdentification.GeometryNumber;
                // Asking for the tool and geometry already active generates nothing. The result
                // then only carries its states.
                if (_newToolIdentification != _toolID)
                {
                    IDictionary<int, ToolInformation> tool_List = _InterpretationData.Machine.GetToolList();
                    // The new key must be in the tool list, because its geometry lengths drive
                    // every distance below. Otherwise the NewToolIdentification error is logged.
                    if (tool_List.ContainsKey(_newToolIdentification))
                    {
                        // The current key must also be known. Otherwise the
                        // CurrentToolIdentification error is logged and no blocks are produced.
                        if (tool_List.ContainsKey(_toolID))
                        {
                            IDictionary<string, GeometryValues> geometryValues =
                                tool_List[_newToolIdentification].GetGeometryValues();
                            // axis1 carries the arc and axis2 the linear moves. They stay null if
                            // the type is unknown or the channel lacks the axis.
                            Axis axis1 = null;
                            Axis axis2 = null;
                            var plane = (EnumISOPlane)TMCISODefaultValues.C_ISO_PLANE_XZ;
                            // The type is read relative to C_INDEXING_XZ: offset 0 gives X/Z in
                            // the XZ plane, 1 gives X/Y in XY, and 2 gives Y/Z in YZ.
                            switch (_indexingType - TMCISODefaultValues.C_INDEXING_XZ)
                            {
                                case 0:
                                    axis1 = _InterpretationDataChannel
                                        .GetAxis((EnumAxisDirection)TMCISODefaultValues.C_NB_AXIS_X)?.Item2;
                                    axis2 = _InterpretationDataChannel
                                        .GetAxis((EnumAxisDirection)TMCISODefaultValues.C_NB_AXIS_Z)?.Item2;
                                    plane = (EnumISOPlane)TMCISODefaultValues.C_ISO_PLANE_XZ;
                                    break;
                                case 1:
                                    axis1 = _InterpretationDataChannel
                                        .GetAxis((EnumAxisDirection)TMCISODefaultValues.C_NB_AXIS_X)?.Item2;
                                    axis2 = _InterpretationDataChannel
                                        .GetAxis((EnumAxisDirection)TMCISODefaultValues.C_NB_AXIS_Y)?.Item2;
                                    plane = (EnumISOPlane)TMCISODefaultValues.C_ISO_PLANE_XY;
                                    break;
                                case 2:
                                    axis1 = _InterpretationDataChannel
                                        .GetAxis((EnumAxisDirection)TMCISODefaultValues.C_NB_AXIS_Y)?.Item2;
                                    axis2 = _InterpretationDataChannel
                                        .GetAxis((EnumAxisDirection)TMCISODefaultValues.C_NB_AXIS_Z)?.Item2;
                                    plane = (EnumISOPlane)TMCISODefaultValues.C_ISO_PLANE_YZ;
                                    break;
                                // Any other offset logs an error and leaves both axes null, so the
                                // motion block below is skipped.
                                default:
                                    List<InterpreterException> liste_erreurs = Ir.ExecutionExceptions;
                                    InterpreterException exception = new InterpreterException("ISOAnalyzerG903_CrossOverAxisNonPrevu", null);
                                    exception.CodeElement = this.FunctionParameterCodeElement;
                                    liste_erreurs.Add(exception);
                                    break;
                            }
                            // If GetAxis finds no axis, the ?. yields null and the indexing is
                            // skipped without an error being logged.
                            if (axis1 != null && axis2 != null)
                            {
                                // Despite the names, diffX and diffY are distances on axis1 and
                                // axis2: the gap between the new tool's geometry length and the
                                // channel's base offset on that axis. For example, length 30 with
                                // offset 10 gives 20.
                                Double diffX = Math.Abs(geometryValues[axis1.AxisShorthandCode].Length -
                                                        _InterpretationData.GetBaseOffset(_InterpretationData.ActualChannelID, axis1.AxisShorthandCode).Value);
                                Double diffY = Math.Abs(geometryValues[axis2.AxisShorthandCode].Length -
                                                        _InterpretationData.GetBaseOffset(_InterpretationData.ActualChannelID, axis2.AxisShorthandCode).Value);
                                // GetIndexingRadius returns its argument, so the arc radius equals
                                // the axis1 distance. Continuing the example, the radius is 20.
                                double radius = GetIndexingRadius(diffX);
                                //
                                int dir = TMCISODefaultValues.C_NORMAL_CUTTING_DIRECTION;
                                // A base offset smaller than the new tool's length on axis1 gives
                                // the opposite direction. With offset 10 and length 30, dir
                                // becomes C_OPPOSITE_CUTTING_DIRECTION.
                                if (_InterpretationData.GetBaseOffset(_InterpretationData.ActualChannelID, axis1.AxisShorthandCode).Value <
                                    geometryValues[axis1.AxisShorthandCode].Length)
                                {
                                        dir = TMCISODefaultValues.C_OPPOSITE_CUTTING_DIRECTION;
                                }
                                //
                                EnumISOPlane _isoPlane = _InterpretationDataChannel.ActualISOPlane;
                                EnumFeedMode _feedMode = _InterpretationDataChannel.ActualFeedMode;
                                bool _activeIFS = _InterpretationDataChannel.ActualActiveIFS;
                                bool _activeRPL = _InterpretationDataChannel.ActualActiveRPL;
                                // The sub-moves below are interpreted under the chosen plane,
                                // C_FEED_0 feed mode and the preset IFS and RPL flags, because
                                // they read these values from the channel.
                                _InterpretationDataChannel.ActualISOPlane = plane;
                                _InterpretationDataChannel.ActualFeedMode = (EnumFeedMode)TMCISODefaultValues.C_FEED_0;
                                _InterpretationDataChannel.ActualActiveIFS = (TMCISODefaultValues.C_IFS_ON != 0);
                                _InterpretationDataChannel.ActualActiveRPL = (TMCISODefaultValues.C_NO_RPL != 0);
                                // Runs a tool-set function with the new tool and geometry before
                                // any motion, and appends its action blocks to this result.
                                ToolSetFunction _tSt26 = new ToolSetFunction();
                                _tSt26.NCBlock = this.NCBlock;
                                _tSt26.ToolNumberFunctionParameter = new FunctionParameter<int>(TMCISOCodeElementID.ToolIdentification, _newToolNumber, this.FunctionParameterCodeElement);
                                _tSt26.GeometryNumberFunctionParameter = new FunctionParameter<int>(TMCISOCodeElementID.Corrector, _newGeometryNumber, this.FunctionParameterCodeElement);
                                //
                                foreach (ActionBlock item in _tSt26.Interprete(_InterpretationData).SelectMany(result => result.ActionBlocks))
                                {
                                    Ir.ActionBlocks.Add(item);
                                }
                                // Move to cross over position
                                // ---------------------------
                                if (_InterpretationData.GetBaseOffset(_InterpretationData.ActualChannelID, axis2.AxisShorthandCode).Value >
                                    geometryValues[axis2.AxisShorthandCode].Length)
                                {
                                    NormalLinearMove _normalLinearMove = new NormalLinearMove();
                                    _normalLinearMove.NCBlock = this.NCBlock;
                                    _normalLinearMove.FeedFunctionParameter.SetInternalValue(newIndexingFeed);
                                    _normalLinearMove.Cords.Add(axis2.AxisNumber, new CordElement(axis2.AxisNumber,
                                            diffY, 
                                            null));
                                    //
                                    foreach (ActionBlock item in _normalLinearMove.Interprete(_InterpretationData)
                                        .SelectMany(result => result.ActionBlocks))
                                    {
                                        Ir.ActionBlocks.Add(item);
                                    }
                                }
                                // Move to index position
                                // ----------------------
                                if (dir > TMCISODefaultValues.C_ZERO_VALUE)
                                {
                                    CWCircularMoveFunction _cWCircularMoveFunction = new CWCircularMoveFunction();
                                    _cWCircularMoveFunction.NCBlock = this.NCBlock;
                                    _cWCircularMoveFunction.FeedFunctionParameter.SetInternalValue(newIndexingFeed);
                                    // Only when no feed was programmed is ActiveFeed forced from
                                    // C_FEED_0. A programmed feed leaves the arc's default
                                    // ActiveFeed unchanged.
                                    if (!Optimize(this.indexingFeed))
                                    {
                                        _cWCircularMoveFunction.ActiveFeed = (TMCISODefaultValues.C_FEED_0 != 0);
                                    }
                                    _cWCircularMoveFunction.Cords.Add(axis1.AxisNumber, new CordElement(axis1.AxisNumber,
                                            -diffX,
                                            null));
                                    _cWCircularMoveFunction.RadiusFunctionParameter.SetInternalValue(radius);
                                    foreach (ActionBlock item in _cWCircularMoveFunction.Interprete(_InterpretationData)
                                        .SelectMany(result => result.ActionBlocks))
                                    {
                                        Ir.ActionBlocks.Add(item);
                                    }
                                }
                                else
                                {
                                    CCWCircularMoveFunction _cCWCircularMoveFunction = new CCWCircularMoveFunction();
                                    _cCWCircularMoveFunction.NCBlock = this.NCBlock;
                                    _cCWCircularMoveFunction.FeedFunctionParameter.SetInternalValue(newIndexingFeed);
                                    if (!Optimize(this.indexingFeed))
                                    {
                                        _cCWCircularMoveFunction.ActiveFeed = (TMCISODefaultValues.C_FEED_0 != 0);
                                    }
                                    // Mirror of the clockwise case, with a positive axis1
                                    // coordinate.
                                    _cCWCircularMoveFunction.Cords.Add(axis1.AxisNumber, new CordElement(axis1.AxisNumber,
                                            diffX,
                                            null));
                                    _cCWCircularMoveFunction.RadiusFunctionParameter.SetInternalValue(radius);
                                    //
                                    foreach (ActionBlock item in _cCWCircularMoveFunction.Interprete(_InterpretationData)
                                        .SelectMany(result => result.ActionBlocks))
                                    {
                                        Ir.ActionBlocks.Add(item);
                                    }
                                }
                                //
                                // Move to initial position
                                // ------------------------
                                //
                                if (_InterpretationData.GetBaseOffset(_InterpretationData.ActualChannelID, axis2.AxisShorthandCode).Value <
                                    geometryValues[axis2.AxisShorthandCode].Length)
                                {
                                    NormalLinearMove _normalLinearMove = new NormalLinearMove();
                                    _normalLinearMove.NCBlock = this.NCBlock;
                                    _normalLinearMove.FeedFunctionParameter.SetInternalValue(newIndexingFeed);
                                    _normalLinearMove.Cords.Add(axis2.AxisNumber, new CordElement(axis2.AxisNumber,
                                            -diffY,
                                            null));
                                    //
                                    foreach (ActionBlock item in _normalLinearMove.Interprete(_InterpretationData)
                                        .SelectMany(result => result.ActionBlocks))
                                    {
                                        Ir.ActionBlocks.Add(item);
                                    }
                                }
                                //
                                _InterpretationDataChannel.ActualISOPlane = _isoPlane;
                                _InterpretationDataChannel.ActualFeedMode = _feedMode;
                                _InterpretationDataChannel.ActualActiveIFS = _activeIFS;
                                _InterpretationDataChannel.ActualActiveRPL = _activeRPL;
                                //
                            }
                        }
                        else
                        {
                            // Reached when the new tool is known but the current one is not.
                            List<InterpreterException> liste_erreurs = Ir.ExecutionExceptions;
                            InterpreterException exception = new InterpreterException("ISOAnalyzerG903_CurrentToolIdentificationNonPrevu", null);
                            exception.CodeElement = this.FunctionParameterCodeElement;
                            liste_erreurs.Add(exception);
                        }
                    }
                    else
                    {
                        List<InterpreterException> liste_erreurs = Ir.ExecutionExceptions;
                        InterpreterException exception = new InterpreterException("ISOAnalyzerG903_NewToolIdentificationNonPrevu", null);
                        exception.CodeElement = this.FunctionParameterCodeElement;
                        liste_erreurs.Add(exception);
                    }
                }
            }
            //
            Ir.SetFinalState(_InterpretationData.ActualState);

            return Result;
        }
        /// <summary>
        /// Identity mapping: the arc radius is exactly the axis1 distance passed in.
        /// </summary>
        private double GetIndexingRadius(double distance)
        {
            return distance;
        }
        /// <summary>
        /// Factory used for each parsed occurrence. It gives the new instance its code element,
        /// which error reports use as their location.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ToolIndexing newFunction = new ToolIndexing();
            newFunction.FunctionParameterCodeElement = _FunctionCodeElement;
            return newFunction;
        }
    }
}
