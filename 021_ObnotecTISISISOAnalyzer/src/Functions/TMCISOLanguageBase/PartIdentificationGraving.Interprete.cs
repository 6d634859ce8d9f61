/*
 * Translates one part-identification engraving order into a flat, ordered list of machine action
 * blocks by building helper functions (G52 shifts, rapid moves, an M-code function, plane and
 * cylindrical-interpolation functions, polar on/off) and appending the blocks each one interprets
 * into a single InterpreterResult. Five channel settings are saved at the start and written back
 * at the end, so the temporary plane and calculator changes made on the way do not outlast the
 * call. Generation only happens when EvaluateGravingParameters accepts the order. GravingMode then
 * picks one of three sequences, and defaultInt3 picks the axis inside the last two. Each sequence
 * runs an opening macro, six engraving passes, a depth shift and a closing macro, with
 * AccumulatedDepth carrying the depth value between these steps.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using FunctionParameter = Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Función para ordenar el grabado de identificación de pieza.
    /// </summary>
    public partial class PartIdentificationGraving : SimpleFunction
    {
        /// <summary>
        /// Always returns a list with exactly one InterpreterResult. Every action block produced,
        /// from every helper, is appended to that result's ActionBlock in call order, so the order
        /// of the statements below is the order of the emitted program.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The channel object is read for the snapshot below and written directly (plane,
            // CalculatorActive), so those writes are seen by the helper functions interpreted
            // later in this call.
            InterpretationDataChannel interpretationDataChannel = base.GetChannelData(_InterpretationData);
            // The list is returned as the IEnumerable, and the result is added to it before being
            // filled; the later appends go into the same object.
            List<InterpreterResult> list = new List<InterpreterResult>();
            InterpreterResult interpreterResult = new InterpreterResult();
            list.Add(interpreterResult);
            // The result records this function as changed data even when parameter evaluation
            // fails and no blocks are produced.
            interpreterResult.AddDataChanged(this);

            // Tool state is captured before any block is generated and again just before
            // returning, so the result carries the state on both sides of the engraving sequence.
            interpreterResult.CurrentToolState = CurrentToolState(_InterpretationData);
            // These five values are restored at the end of the method whatever path is taken,
            // including the path where evaluation fails. Anything this method or its helpers
            // change in these five channel fields therefore does not survive the call.
            IInterpretableFunction interpretablePartIdGravingEquivalenceFunction = interpretationDataChannel.PartIdentificationGravingEquivalenceFunction;
            bool externalCoordinates = interpretationDataChannel.ExternalCoordinates;
            bool calculatorActive = interpretationDataChannel.CalculatorActive;
            EnumFeedMode machiningFeedMode = interpretationDataChannel.MachiningFeedMode;
            EnumISOPlane machiningInterpolationPlane = interpretationDataChannel.MachiningInterpolationPlane;

            // When this returns false nothing is generated: the result keeps only the data-changed
            // mark, the two tool states and whatever the evaluation itself added to
            // interpreterResult.
            if (EvaluateGravingParameters(_InterpretationData, interpreterResult))
            {
                // Runs before any of the mode-specific blocks, so its output comes first in the
                // ActionBlock list.
                RunGravingSequence(_InterpretationData, interpreterResult);

                // This is an if / else-if / else chain, so exactly one of its three actions
                // happens: polar coordinates are switched on, or RetractDistance is recomputed, or
                // the interpolation plane is changed. If the first test matches, RetractDistance
                // keeps whatever value it already had.
                if (defaultInt2 == EmbeddedDataReader.ReadInt32(91788))
                {
                    PolarCoordinateFunctionOn polarCoordinateFunctionOn = new PolarCoordinateFunctionOn();
                    polarCoordinateFunctionOn.AssignTMCContext(this.GetContext());
                    foreach (ActionBlock ab in polarCoordinateFunctionOn.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }
                }
                else if (GravingMode == EmbeddedDataReader.ReadInt32(91792))
                {
                    // For example, with InitialDiameter 40, DiameterDecrement 2 and the two read
                    // factors a and b, RetractDistance = (40 − 2a) / b. The value is only used
                    // later as the cylindrical-interpolation radius in the third GravingMode
                    // branch.
                    RetractDistance = (InitialDiameter - DiameterDecrement * EmbeddedDataReader.ReadDouble(91796)) / EmbeddedDataReader.ReadDouble(91804);
                }
                else
                {
                    // Written straight onto the channel, so the helpers interpreted below see the
                    // new plane; the snapshot restores the original plane at the end.
                    interpretationDataChannel.MachiningInterpolationPlane = (EnumISOPlane)EmbeddedDataReader.ReadInt32(91812);
                }

                // Mode 0 compares against a literal zero, while the other two modes compare
                // against read values. A GravingMode matching none of the three produces no
                // engraving blocks, though the polar-off check and the final shift reset still
                // run.
                if (GravingMode == 0)
                {
                    // Both sub-branches emit a G52 shift with InitialDiameter on the XAxis. The
                    // else branch also changes the plane first and adds auxDouble2 on the YAxis.
                    if (defaultInt2 == EmbeddedDataReader.ReadInt32(91816))
                    {
                        AddingShiftingG52 addingShiftingG52 = new AddingShiftingG52();
                        addingShiftingG52.AssignTMCContext(this.GetContext());
                        addingShiftingG52.XAxis = new FunctionParameter(StringResources.ReadString(2879), InitialDiameter, null);
                        foreach (ActionBlock ab in addingShiftingG52.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }
                    }
                    else
                    {
                        // The plane is set before the shift is interpreted, so the shift helper
                        // runs with the new plane.
                        interpretationDataChannel.MachiningInterpolationPlane = (EnumISOPlane)EmbeddedDataReader.ReadInt32(91820);
                        AddingShiftingG52 addingShiftingG52 = new AddingShiftingG52();
                        addingShiftingG52.AssignTMCContext(this.GetContext());
                        addingShiftingG52.XAxis = new FunctionParameter(StringResources.ReadString(2879), InitialDiameter, null);
                        addingShiftingG52.YAxis = new FunctionParameter(StringResources.ReadString(2873), auxDouble2, null);
                        foreach (ActionBlock ab in addingShiftingG52.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }
                    }
                    // CalculatorActive is changed before the approach rapid move is interpreted,
                    // so that move and everything after it run with this setting until the restore
                    // at the end.
                    interpretationDataChannel.CalculatorActive = EmbeddedDataReader.ReadInt32(91824) != 0;

                    // The approach move is given one variable, keyed and named by the same string
                    // used for ZAxis elsewhere, with value auxDouble3. The return move near the
                    // end of this branch repeats it with the same value.
                    RapidMoveFunction rapidMoveFunction = new RapidMoveFunction();
                    rapidMoveFunction.AssignTMCContext(this.GetContext());
                    rapidMoveFunction.Variables.Add(StringResources.ReadString(3165), new FunctionParameter(StringResources.ReadString(3165), auxDouble3, null));
                    foreach (ActionBlock ab in rapidMoveFunction.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }

                    // AccumulatedDepth starts from InitialDiameter here. It is seeded before the
                    // opening macro call, so its value during that call is the start value, and it
                    // is advanced only afterwards.
                    AccumulatedDepth = InitialDiameter;
                    CallGravingMacro(auxInt4, _InterpretationData, interpreterResult);
                    // For example, InitialDiameter 40, defaultDouble4 1, defaultDouble3 0.5,
                    // FeedRate 2 and Multiplier 3 give 40 + (1 + 0.5) × 2 × 3 = 49. This branch
                    // uses FeedRate as a factor where the other branches use a read constant.
                    AccumulatedDepth += (defaultDouble4 + defaultDouble3) * FeedRate * Multiplier;

                    // The M-code block is placed between the opening macro and the six passes, so
                    // it precedes every pass in the output.
                    ThreeMCodeFunctionISO threeMCodeFunctionIso = new ThreeMCodeFunctionISO();
                    threeMCodeFunctionIso.AssignTMCContext(this.GetContext());
                    threeMCodeFunctionIso.Code = EmbeddedDataReader.ReadInt32(91828);
                    foreach (ActionBlock ab in threeMCodeFunctionIso.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }

                    // The six passes always run in this order with the name string used for XAxis.
                    // auxInt10 is used twice, as the second and fifth pass, with defaultDouble5 in
                    // both distance slots. The last pass uses defaultDouble4 in place of
                    // defaultDouble5. Each pass receives its own read code.
                    ApplyGravingPass(auxInt5, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91832), StringResources.ReadString(2879), _InterpretationData, interpreterResult);
                    ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(91836), StringResources.ReadString(2879), _InterpretationData, interpreterResult);
                    ApplyGravingPass(auxInt6, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91840), StringResources.ReadString(2879), _InterpretationData, interpreterResult);
                    ApplyGravingPass(auxInt7, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91844), StringResources.ReadString(2879), _InterpretationData, interpreterResult);
                    ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(91848), StringResources.ReadString(2879), _InterpretationData, interpreterResult);
                    // This closing pass pairs defaultDouble4 with defaultDouble3, the same two
                    // values summed into the AccumulatedDepth increment above.
                    ApplyGravingPass(auxInt8, defaultDouble4, defaultDouble3, EmbeddedDataReader.ReadInt32(91852), StringResources.ReadString(2879), _InterpretationData, interpreterResult);

                    // The advanced AccumulatedDepth is emitted as a G52 shift on XAxis only, after
                    // all passes, so the closing macro below follows the shifted position.
                    AddingShiftingG52 depthShifting = new AddingShiftingG52();
                    depthShifting.AssignTMCContext(this.GetContext());
                    depthShifting.XAxis = new FunctionParameter(StringResources.ReadString(2879), AccumulatedDepth, null);
                    foreach (ActionBlock ab in depthShifting.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }
                    // The closing macro uses auxInt9, where the opening one used auxInt4; it is
                    // the last engraving step before the return move.
                    CallGravingMacro(auxInt9, _InterpretationData, interpreterResult);

                    // This is a separate instance with the same single auxDouble3 variable as the
                    // approach move, so this branch ends with the same rapid move it began with.
                    RapidMoveFunction returnRapidMove = new RapidMoveFunction();
                    returnRapidMove.AssignTMCContext(this.GetContext());
                    returnRapidMove.Variables.Add(StringResources.ReadString(3165), new FunctionParameter(StringResources.ReadString(3165), auxDouble3, null));
                    foreach (ActionBlock ab in returnRapidMove.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }
                }
                else if (GravingMode == EmbeddedDataReader.ReadInt32(91856))
                {
                    // The shift here sets ZAxis to auxDouble3 and YAxis to auxDouble2 in one
                    // block, instead of XAxis as in mode 0; the third mode opens with the same
                    // shift.
                    AddingShiftingG52 addingShiftingG52 = new AddingShiftingG52();
                    addingShiftingG52.AssignTMCContext(this.GetContext());
                    addingShiftingG52.ZAxis = new FunctionParameter(StringResources.ReadString(3165), auxDouble3, null);
                    addingShiftingG52.YAxis = new FunctionParameter(StringResources.ReadString(2873), auxDouble2, null);
                    foreach (ActionBlock ab in addingShiftingG52.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }
                    // As in mode 0, the calculator flag is changed before the approach move is
                    // interpreted, and it is restored at the end of the method.
                    interpretationDataChannel.CalculatorActive = EmbeddedDataReader.ReadInt32(91860) != 0;

                    RapidMoveFunction rapidMoveFunction = new RapidMoveFunction();
                    rapidMoveFunction.AssignTMCContext(this.GetContext());
                    // The approach move here is on the name string used for XAxis, with
                    // InitialDiameter, while mode 0 approaches with auxDouble3.
                    rapidMoveFunction.Variables.Add(StringResources.ReadString(2879), new FunctionParameter(StringResources.ReadString(2879), InitialDiameter, null));
                    foreach (ActionBlock ab in rapidMoveFunction.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }

                    // defaultInt3 chooses the axis for the passes and the depth shift. When it
                    // matches, the name used for ZAxis and the seed auxDouble3 are used; otherwise
                    // the name used for YAxis and the seed auxDouble2. Both arms otherwise run the
                    // same steps in the same order.
                    if (defaultInt3 == EmbeddedDataReader.ReadInt32(91864))
                    {
                        // Seeded from auxDouble3, the same value used for the ZAxis shift above,
                        // before the opening macro runs.
                        AccumulatedDepth = auxDouble3;
                        CallGravingMacro(auxInt4, _InterpretationData, interpreterResult);
                        // For example, with defaultDouble4 1, defaultDouble3 0.5, Multiplier 2 and
                        // read factor k, the depth grows by 3k.
                        AccumulatedDepth += (defaultDouble4 + defaultDouble3) * Multiplier * EmbeddedDataReader.ReadDouble(91868);

                        ThreeMCodeFunctionISO threeMCodeFunctionIso = new ThreeMCodeFunctionISO();
                        threeMCodeFunctionIso.AssignTMCContext(this.GetContext());
                        threeMCodeFunctionIso.Code = EmbeddedDataReader.ReadInt32(91876);
                        foreach (ActionBlock ab in threeMCodeFunctionIso.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }

                        // Same six-pass order and arguments as mode 0. Only the axis name string
                        // and the read codes differ.
                        ApplyGravingPass(auxInt5, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91880), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(91884), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt6, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91888), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt7, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91892), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(91896), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt8, defaultDouble4, defaultDouble3, EmbeddedDataReader.ReadInt32(91900), StringResources.ReadString(3165), _InterpretationData, interpreterResult);

                        // The final depth goes onto ZAxis only, matching the axis name used by the
                        // passes in this arm.
                        AddingShiftingG52 depthShifting = new AddingShiftingG52();
                        depthShifting.AssignTMCContext(this.GetContext());
                        depthShifting.ZAxis = new FunctionParameter(StringResources.ReadString(3165), AccumulatedDepth, null);
                        foreach (ActionBlock ab in depthShifting.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }
                        CallGravingMacro(auxInt9, _InterpretationData, interpreterResult);
                    }
                    else
                    {
                        // This arm seeds from auxDouble2, the value used for the YAxis shift
                        // above, so the passes and depth shift work along that axis.
                        AccumulatedDepth = auxDouble2;
                        CallGravingMacro(auxInt4, _InterpretationData, interpreterResult);
                        // Same formula as the other arm, but with its own read factor, so the two
                        // arms can scale the increment differently.
                        AccumulatedDepth += (defaultDouble4 + defaultDouble3) * Multiplier * EmbeddedDataReader.ReadDouble(91904);

                        ThreeMCodeFunctionISO threeMCodeFunctionIso = new ThreeMCodeFunctionISO();
                        threeMCodeFunctionIso.AssignTMCContext(this.GetContext());
                        threeMCodeFunctionIso.Code = EmbeddedDataReader.ReadInt32(91912);
                        foreach (ActionBlock ab in threeMCodeFunctionIso.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }

                        // Passes use the name string used for YAxis; the order and the reuse of
                        // auxInt10 are the same as in the other arms.
                        ApplyGravingPass(auxInt5, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91916), StringResources.ReadString(2873), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(91920), StringResources.ReadString(2873), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt6, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91924), StringResources.ReadString(2873), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt7, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91928), StringResources.ReadString(2873), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(91932), StringResources.ReadString(2873), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt8, defaultDouble4, defaultDouble3, EmbeddedDataReader.ReadInt32(91936), StringResources.ReadString(2873), _InterpretationData, interpreterResult);

                        // YAxis only is shifted to the final depth before the closing macro.
                        AddingShiftingG52 depthShifting = new AddingShiftingG52();
                        depthShifting.AssignTMCContext(this.GetContext());
                        depthShifting.YAxis = new FunctionParameter(StringResources.ReadString(2873), AccumulatedDepth, null);
                        foreach (ActionBlock ab in depthShifting.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }
                        CallGravingMacro(auxInt9, _InterpretationData, interpreterResult);
                    }
                }
                else if (GravingMode == EmbeddedDataReader.ReadInt32(91940))
                {
                    // Opens like the previous mode: one shift on ZAxis and YAxis, a calculator
                    // flag change and an approach move on InitialDiameter. After that, plane
                    // selection and cylindrical interpolation are added around the engraving
                    // steps.
                    AddingShiftingG52 addingShiftingG52 = new AddingShiftingG52();
                    addingShiftingG52.AssignTMCContext(this.GetContext());
                    addingShiftingG52.ZAxis = new FunctionParameter(StringResources.ReadString(3165), auxDouble3, null);
                    addingShiftingG52.YAxis = new FunctionParameter(StringResources.ReadString(2873), auxDouble2, null);
                    foreach (ActionBlock ab in addingShiftingG52.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }
                    interpretationDataChannel.CalculatorActive = EmbeddedDataReader.ReadInt32(91944) != 0;

                    RapidMoveFunction rapidMoveFunction = new RapidMoveFunction();
                    rapidMoveFunction.AssignTMCContext(this.GetContext());
                    rapidMoveFunction.Variables.Add(StringResources.ReadString(2879), new FunctionParameter(StringResources.ReadString(2879), InitialDiameter, null));
                    foreach (ActionBlock ab in rapidMoveFunction.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }

                    // The plane function is interpreted before cylindrical interpolation is
                    // switched on, so its blocks come first in the output.
                    SetYZPlaneFunction setYZPlaneFunction = new SetYZPlaneFunction();
                    setYZPlaneFunction.AssignTMCContext(this.GetContext());
                    setYZPlaneFunction.Remain = EmbeddedDataReader.ReadInt32(91948) != 0;
                    foreach (ActionBlock ab in setYZPlaneFunction.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }

                    // Cylindrical interpolation is switched on with RetractDistance as its radius.
                    // RetractDistance is only recomputed near the top when the polar-on test fails
                    // and GravingMode matches the second test; otherwise the value already held by
                    // the object is used.
                    CylindricalInterpolationFunction cylindricalInterpolationFunction = new CylindricalInterpolationFunction();
                    cylindricalInterpolationFunction.AssignTMCContext(this.GetContext());
                    cylindricalInterpolationFunction.Radius = new FunctionParameter(StringResources.ReadString(2876), RetractDistance, null);
                    foreach (ActionBlock ab in cylindricalInterpolationFunction.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }

                    // As in the previous mode, defaultInt3 picks the arm. In this mode the
                    // matching arm passes the name used for ZAxis, while the other passes the name
                    // used for CAxis.
                    if (defaultInt3 == EmbeddedDataReader.ReadInt32(91952))
                    {
                        // Seeded from auxDouble3 before the opening macro, which runs while
                        // interpolation still uses RetractDistance as its radius.
                        AccumulatedDepth = auxDouble3;
                        CallGravingMacro(auxInt4, _InterpretationData, interpreterResult);

                        // A second interpolation block with a fixed read radius is emitted after
                        // the opening macro and before the passes; the original radius is set
                        // again after the depth shift.
                        CylindricalInterpolationFunction radiusInterpolation = new CylindricalInterpolationFunction();
                        radiusInterpolation.AssignTMCContext(this.GetContext());
                        radiusInterpolation.Radius = new FunctionParameter(StringResources.ReadString(2876), EmbeddedDataReader.ReadDouble(91956), null);
                        foreach (ActionBlock ab in radiusInterpolation.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }

                        // Unlike the C-axis arm, the increment here is not divided by a radius.
                        AccumulatedDepth += (defaultDouble4 + defaultDouble3) * Multiplier * EmbeddedDataReader.ReadDouble(91964);

                        ThreeMCodeFunctionISO threeMCodeFunctionIso = new ThreeMCodeFunctionISO();
                        threeMCodeFunctionIso.AssignTMCContext(this.GetContext());
                        threeMCodeFunctionIso.Code = EmbeddedDataReader.ReadInt32(91972);
                        foreach (ActionBlock ab in threeMCodeFunctionIso.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }

                        // These passes run between the fixed-radius interpolation block above and
                        // the return to RetractDistance below.
                        ApplyGravingPass(auxInt5, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91976), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(91980), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt6, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91984), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt7, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(91988), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(91992), StringResources.ReadString(3165), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt8, defaultDouble4, defaultDouble3, EmbeddedDataReader.ReadInt32(91996), StringResources.ReadString(3165), _InterpretationData, interpreterResult);

                        AddingShiftingG52 depthShifting = new AddingShiftingG52();
                        depthShifting.AssignTMCContext(this.GetContext());
                        depthShifting.ZAxis = new FunctionParameter(StringResources.ReadString(3165), AccumulatedDepth, null);
                        foreach (ActionBlock ab in depthShifting.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }

                        // Interpolation goes back to RetractDistance as its radius before the
                        // closing macro, so that macro runs under the same radius as the opening
                        // one.
                        CylindricalInterpolationFunction returnInterpolation = new CylindricalInterpolationFunction();
                        returnInterpolation.AssignTMCContext(this.GetContext());
                        returnInterpolation.Radius = new FunctionParameter(StringResources.ReadString(2876), RetractDistance, null);
                        foreach (ActionBlock ab in returnInterpolation.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }
                        CallGravingMacro(auxInt9, _InterpretationData, interpreterResult);
                    }
                    else
                    {
                        // This arm seeds from auxDouble4, a value no other branch uses as a start
                        // depth.
                        AccumulatedDepth = auxDouble4;
                        CallGravingMacro(auxInt4, _InterpretationData, interpreterResult);

                        // Same fixed-radius step as the other arm but with its own read radius
                        // value.
                        CylindricalInterpolationFunction radiusInterpolation = new CylindricalInterpolationFunction();
                        radiusInterpolation.AssignTMCContext(this.GetContext());
                        radiusInterpolation.Radius = new FunctionParameter(StringResources.ReadString(2876), EmbeddedDataReader.ReadDouble(92000), null);
                        foreach (ActionBlock ab in radiusInterpolation.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }

                        // Uses the same shape of formula as the RetractDistance line near the top,
                        // but with its own read factors. It is a local value and does not change
                        // RetractDistance.
                        double cylinderRadius = (InitialDiameter - DiameterDecrement * EmbeddedDataReader.ReadDouble(92008)) / EmbeddedDataReader.ReadDouble(92016);
                        // The increment is divided by cylinderRadius, so halving that radius
                        // doubles the step. For example, an increment of 3 before the division and
                        // cylinderRadius 1.5 gives 2. The division also means a zero
                        // cylinderRadius does not leave the depth finite.
                        AccumulatedDepth += (defaultDouble4 + defaultDouble3) * Multiplier * EmbeddedDataReader.ReadDouble(92024) / EmbeddedDataReader.ReadDouble(92032) / cylinderRadius;

                        ThreeMCodeFunctionISO threeMCodeFunctionIso = new ThreeMCodeFunctionISO();
                        threeMCodeFunctionIso.AssignTMCContext(this.GetContext());
                        threeMCodeFunctionIso.Code = EmbeddedDataReader.ReadInt32(92040);
                        foreach (ActionBlock ab in threeMCodeFunctionIso.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }

                        // The passes here use the C axis name, with the same distances as the
                        // other branches.
                        ApplyGravingPass(auxInt5, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(92044), StringResources.ReadString(2876), _InterpretationData, interpreterResult);
                        // Second and fifth passes reuse auxInt10 with defaultDouble5 in both
                        // distance slots, as in every arm.
                        ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(92048), StringResources.ReadString(2876), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt6, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(92052), StringResources.ReadString(2876), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt7, defaultDouble5, defaultDouble3, EmbeddedDataReader.ReadInt32(92056), StringResources.ReadString(2876), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt10, defaultDouble5, defaultDouble5, EmbeddedDataReader.ReadInt32(92060), StringResources.ReadString(2876), _InterpretationData, interpreterResult);
                        ApplyGravingPass(auxInt8, defaultDouble4, defaultDouble3, EmbeddedDataReader.ReadInt32(92064), StringResources.ReadString(2876), _InterpretationData, interpreterResult);

                        // The final depth goes onto CAxis, matching the name string used by the
                        // passes in this arm.
                        AddingShiftingG52 depthShifting = new AddingShiftingG52();
                        depthShifting.AssignTMCContext(this.GetContext());
                        depthShifting.CAxis = new FunctionParameter(StringResources.ReadString(2876), AccumulatedDepth, null);
                        foreach (ActionBlock ab in depthShifting.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }

                        // Returns the interpolation radius to RetractDistance before the closing
                        // macro, the same as the other arm.
                        CylindricalInterpolationFunction returnInterpolation = new CylindricalInterpolationFunction();
                        returnInterpolation.AssignTMCContext(this.GetContext());
                        returnInterpolation.Radius = new FunctionParameter(StringResources.ReadString(2876), RetractDistance, null);
                        foreach (ActionBlock ab in returnInterpolation.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                        {
                            interpreterResult.ActionBlock.Add(ab);
                        }
                        CallGravingMacro(auxInt9, _InterpretationData, interpreterResult);
                    }

                    // Runs after both arms. It sets one more read radius value and is followed by
                    // the final rapid move.
                    CylindricalInterpolationFunction finalInterpolation = new CylindricalInterpolationFunction();
                    finalInterpolation.AssignTMCContext(this.GetContext());
                    finalInterpolation.Radius = new FunctionParameter(StringResources.ReadString(2876), EmbeddedDataReader.ReadDouble(92068), null);
                    foreach (ActionBlock ab in finalInterpolation.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }

                    // The third mode ends with a rapid move on the XAxis name string to
                    // InitialDiameter, the same target as its approach move.
                    RapidMoveFunction finalRapidMove = new RapidMoveFunction();
                    finalRapidMove.AssignTMCContext(this.GetContext());
                    finalRapidMove.Variables.Add(StringResources.ReadString(2879), new FunctionParameter(StringResources.ReadString(2879), InitialDiameter, null));
                    foreach (ActionBlock ab in finalRapidMove.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }
                }

                // Decided by defaultInt2 against its own read value and independent of
                // GravingMode, so it also runs when no mode branch matched.
                if (defaultInt2 == EmbeddedDataReader.ReadInt32(92076))
                {
                    PolarCoordinateFunctionOff polarCoordinateFunctionOff = new PolarCoordinateFunctionOff();
                    polarCoordinateFunctionOff.AssignTMCContext(this.GetContext());
                    foreach (ActionBlock ab in polarCoordinateFunctionOff.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                    {
                        interpreterResult.ActionBlock.Add(ab);
                    }
                }

                // A single shift block sets all four axes (X, Y, Z and C) to read values. It is
                // the last block emitted whenever evaluation succeeds, whichever branch ran.
                AddingShiftingG52 resetShifting = new AddingShiftingG52();
                resetShifting.AssignTMCContext(this.GetContext());
                resetShifting.XAxis = new FunctionParameter(StringResources.ReadString(2879), EmbeddedDataReader.ReadDouble(92080), null);
                resetShifting.YAxis = new FunctionParameter(StringResources.ReadString(2873), EmbeddedDataReader.ReadDouble(92088), null);
                resetShifting.ZAxis = new FunctionParameter(StringResources.ReadString(3165), EmbeddedDataReader.ReadDouble(92096), null);
                resetShifting.CAxis = new FunctionParameter(StringResources.ReadString(2876), EmbeddedDataReader.ReadDouble(92104), null);
                foreach (ActionBlock ab in resetShifting.Interprete(_InterpretationData).SelectMany(aInterpreterResult => aInterpreterResult.ActionBlock))
                {
                    interpreterResult.ActionBlock.Add(ab);
                }
            }

            // Written back outside the evaluation block, so these values are restored on both the
            // success path and the failure path.
            interpretationDataChannel.PartIdentificationGravingEquivalenceFunction = interpretablePartIdGravingEquivalenceFunction;
            interpretationDataChannel.ExternalCoordinates = externalCoordinates;
            interpretationDataChannel.CalculatorActive = calculatorActive;
            interpretationDataChannel.MachiningFeedMode = machiningFeedMode;
            interpretationDataChannel.MachiningInterpolationPlane = machiningInterpolationPlane;

            // Captured after every block is appended and the channel settings are restored, so it
            // reflects the channel as later functions will see it.
            interpreterResult.FinalToolState = CurrentToolState(_InterpretationData);

            // The caller gets the one-element list; consumers that flatten ActionBlock across
            // results see this call's blocks in the order they were appended above.
            return list;
        }
    }
}
