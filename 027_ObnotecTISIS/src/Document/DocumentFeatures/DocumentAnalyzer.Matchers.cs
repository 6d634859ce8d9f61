/*
 * Private nested helpers for DocumentAnalyzer hold values in public fields and expose predicates
 * that test a channel, program editor, operation or spindle position against them. Callers must
 * assign the fields before calling a predicate, because each predicate only reads them.
 */
using System;

using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document.DocumentFeatures
{   public partial class DocumentAnalyzer {      private sealed class ChannelItem {      public ISOAnalyzerChannelResult ChannelResult;      public ChannelItem() {  }

 /// <summary>
 /// True when the channel's value from ValueHolder063 equals, by ==, the value SingletonHolder11912
 /// reads from ChannelResult.
 /// </summary>
 internal bool MatchesChannel(ProgramChannel channel)  { return Singletons.ValueHolder063.Get(channel) == Singletons.SingletonHolder11912.Get(ChannelResult); }}              private sealed class EditorErrorScope {      public global::TISIS.Generator.Exception.GeneratorException GeneratorError;      public EditorErrorScope() {  }

 /// <summary>
 /// Passes the editor through InstanceHolder1188, then ValueHolder063, and compares the result by
 /// == with the value SingletonHolder13517 reads from GeneratorError.
 /// </summary>
 internal bool MatchesProgramEditorError(ProgramEditor editor)  { return Singletons.ValueHolder063.Get(Singletons.InstanceHolder1188.Get(editor)) == Singletons.SingletonHolder13517.Get(GeneratorError); }}              private sealed class GeneratorErrorEditorMatcher {      public global::TISIS.Generator.Exception.GeneratorException GeneratorError;      public GeneratorErrorEditorMatcher() {  }

 /// <summary>
 /// Same test as EditorErrorScope, kept as a separate class.
 /// </summary>
 internal bool MatchesProgramEditorError(ProgramEditor editor)  { return Singletons.ValueHolder063.Get(Singletons.InstanceHolder1188.Get(editor)) == Singletons.SingletonHolder13517.Get(GeneratorError); }}              private sealed class OperationMatcher {      public Operation Operation;      public OperationMatcher() {  }

 /// <summary>
 /// SingletonHolder23 decides the match from both operations' SingletonHolder11316 values, so its
 /// result is returned as is.
 /// </summary>
 internal bool MatchesOperation(Operation operation)  { return Singletons.SingletonHolder23.Invoke(Singletons.SingletonHolder11316.Get(operation), Singletons.SingletonHolder11316.Get(Operation)); }}              private sealed class AnalysisState {      public double UpperBound;      public double LowerBound;      public Func<global::TISIS.Generator.Data.SpindlePosition, bool> IsBelowUpperBound2;      public Func<global::TISIS.Generator.Data.SpindlePosition, bool> IsWithinRange2;      public AnalysisState() {  }

 /// <summary>
 /// Strict comparison, so a position exactly at UpperBound returns false.
 /// </summary>
 internal bool IsBelowUpperBound(global::TISIS.Generator.Data.SpindlePosition position)  { return Singletons.InstanceHolder0854.Get(position) < UpperBound; }
 /// <summary>
 /// With LowerBound 1 and UpperBound 5, a position of 6 is at least 1 and not at most 5, so 1 is
 /// compared with the integer read at 56392. A position of 0 skips that test and the result depends
 /// only on the integer read at 56396.
 /// </summary>
 internal bool IsWithinRange(global::TISIS.Generator.Data.SpindlePosition position)  { if (Singletons.InstanceHolder0854.Get(position) >= LowerBound)  return (!(Singletons.InstanceHolder0854.Get(position) <= UpperBound) ? 1 : 0) == Singletons.ResourceReader.ReadInt32(56392); return Singletons.ResourceReader.ReadInt32(56396) != 0; }}              private sealed class PositionContext {      public double Threshold;      public PositionContext() {  }

 /// <summary>
 /// Strict comparison, so a value equal to Threshold returns false.
 /// </summary>
 internal bool IsAboveThreshold(global::TISIS.Generator.Data.SpindlePosition position)  { return Singletons.SingletonHolder09915.Invoke(Singletons.InstanceHolder0072.Get(position)) > Threshold; }
 /// <summary>
 /// Same computation as IsAboveThreshold.
 /// </summary>
 internal bool IsAboveThresholdCheck(global::TISIS.Generator.Data.SpindlePosition position)  { return Singletons.SingletonHolder09915.Invoke(Singletons.InstanceHolder0072.Get(position)) > Threshold; }}}}
