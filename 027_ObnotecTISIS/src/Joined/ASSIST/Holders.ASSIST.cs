// Forwarding holders called by the assistants in Singletons/ (FeedAssistant, FeedModeAssistant,
// ParameterAssistant, PrimaryVariableInitializer, SecondaryVariableInitializer).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.ISOAssistant.Assistants;

namespace Singletons
{
    /// <summary>Compares two texts.</summary>
    internal static partial class InstanceHolder1182
    {
        internal static bool Invoke(string _First, string _Second)
        {
            return string.Equals(_First, _Second);
        }
    }

    /// <summary>The name of a parameter.</summary>
    internal static partial class CalmCobble
    {
        internal static string Call(AssistantParameter _Parameter) { return _Parameter.Name; }
        internal static string Apply(AssistantParameter _Parameter) { return _Parameter.Name; }
        internal static string InvokeVirtual(AssistantParameter _Parameter) { return _Parameter.Name; }
    }

    /// <summary>The parameter is enabled (the flag Sentinel1363 sets).</summary>
    internal static partial class SingletonHolder02015
    {
        internal static bool Call(AssistantParameter _Parameter) { return _Parameter.IsEditable; }
        internal static bool InvokeVirtual(AssistantParameter _Parameter) { return _Parameter.IsEditable; }
        internal static bool GetFlag(AssistantParameter _Parameter) { return _Parameter.IsEditable; }
    }

    /// <summary>Disables a parameter of an assistant (clears the flag Sentinel1363 sets).</summary>
    internal static partial class SingletonHolder04920
    {
        internal static void Detach(ISOAssistantBase _Assistant, AssistantParameter _Parameter)
        {
            if (_Parameter != null)
            {
                _Parameter.IsEditable = false;
            }
        }
    }

    /// <summary>The chosen value of a parameter.</summary>
    internal static partial class SingletonHolder0477
    {
        internal static AssistantParameterValue Call(AssistantParameter _Parameter) { return _Parameter.ParameterValue; }
        internal static AssistantParameterValue InvokeVirtual(AssistantParameter _Parameter) { return _Parameter.ParameterValue; }
    }

    /// <summary>The programmed text of a value.</summary>
    internal static partial class HarrowHolder
    {
        internal static string Call(AssistantParameterValue _Value) { return _Value.Value; }
        internal static string InvokeVirtual(AssistantParameterValue _Value) { return _Value.Value; }
    }

    /// <summary>Enables or disables a parameter.</summary>
    internal static partial class Sentinel1363
    {
        internal static void Call(AssistantParameter _Parameter, bool _Enabled) { _Parameter.IsEditable = _Enabled; }
        internal static void Apply(AssistantParameter _Parameter, bool _Enabled) { _Parameter.IsEditable = _Enabled; }
        internal static void InvokeVirtual(AssistantParameter _Parameter, bool _Enabled) { _Parameter.IsEditable = _Enabled; }
        internal static void SetFlag(AssistantParameter _Parameter, bool _Enabled) { _Parameter.IsEditable = _Enabled; }
    }

    /// <summary>The parameters of an assistant.</summary>
    internal static partial class ParameterCollectionProvider
    {
        internal static ObservableCollection<AssistantParameter> Invoke(ISOAssistantBase _Assistant)
        {
            return _Assistant.Parameters;
        }
    }

    /// <summary>A new list of values.</summary>
    internal static partial class ProbeMarker
    {
        internal static List<AssistantParameterValue> Invoke()
        {
            return new List<AssistantParameterValue>();
        }
    }

    /// <summary>A new value.</summary>
    internal static partial class InstanceHolder0786
    {
        internal static AssistantParameterValue Invoke()
        {
            return new AssistantParameterValue();
        }
    }

    /// <summary>Adds a value to a list.</summary>
    internal static partial class InstanceHolder0783
    {
        internal static void Call(List<AssistantParameterValue> _List, AssistantParameterValue _Value) { _List.Add(_Value); }
        internal static void Apply(List<AssistantParameterValue> _List, AssistantParameterValue _Value) { _List.Add(_Value); }
        internal static void InvokeVirtual(List<AssistantParameterValue> _List, AssistantParameterValue _Value) { _List.Add(_Value); }
    }

    /// <summary>Sets the shown label of a value.</summary>
    internal static partial class SingletonHolder01121
    {
        internal static void Call(AssistantParameterValue _Value, string _Label) { _Value.Label = _Label; }
        internal static void Apply(AssistantParameterValue _Value, string _Label) { _Value.Label = _Label; }
        internal static void InvokeVirtual(AssistantParameterValue _Value, string _Label) { _Value.Label = _Label; }
    }

    /// <summary>Sets the programmed text of a value.</summary>
    internal static partial class SingletonHolder10325
    {
        internal static void Call(AssistantParameterValue _Value, string _Text) { _Value.Value = _Text; }
        internal static void Apply(AssistantParameterValue _Value, string _Text) { _Value.Value = _Text; }
        internal static void InvokeVirtual(AssistantParameterValue _Value, string _Text) { _Value.Value = _Text; }
    }

    /// <summary>Sets the choices of a parameter.</summary>
    internal static partial class SingletonHolder08519
    {
        internal static void Call(AssistantParameter _Parameter, List<AssistantParameterValue> _Values) { _Parameter.PossibleValues = _Values; }
        internal static void Apply(AssistantParameter _Parameter, List<AssistantParameterValue> _Values) { _Parameter.PossibleValues = _Values; }
        internal static void InvokeVirtual(AssistantParameter _Parameter, List<AssistantParameterValue> _Values) { _Parameter.PossibleValues = _Values; }
    }

    /// <summary>Initializes the parameters of an assistant with the programmed values.</summary>
    internal static partial class SingletonHolder0072
    {
        internal static void Invoke(ISOAssistantBase _Assistant, IFunction _Function, ProgramEditor _Editor)
        {
            _Assistant.InitializeValues(_Function, _Editor);
        }

        /// <summary>The same step under the name the check operation sensor assistant gives it.</summary>
        internal static void Initialize(ISOAssistantBase _Assistant, IFunction _Function, ProgramEditor _Editor)
        {
            Invoke(_Assistant, _Function, _Editor);
        }
    }

    /// <summary>
    /// The base implementation of ISOAssistantBase.SetParameter, called for an assistant that overrides it
    /// (the override's base call).
    /// </summary>
    internal static partial class InstanceHolder223
    {
        internal static bool Invoke(ISOAssistantBase _Assistant, AssistantParameter _Parameter, object _Value)
        {
            IntPtr method = typeof(ISOAssistantBase).GetMethod("SetParameter", new Type[] { typeof(AssistantParameter), typeof(object) }).MethodHandle.GetFunctionPointer();
            Func<AssistantParameter, object, bool> baseCall = (Func<AssistantParameter, object, bool>)Activator.CreateInstance(typeof(Func<AssistantParameter, object, bool>), _Assistant, method);
            return baseCall(_Parameter, _Value);
        }
    }

    /// <summary>
    /// The base implementation of ISOAssistantBase.RemoveParameter, called for an assistant that overrides it
    /// (the override's base call).
    /// </summary>
    internal static partial class SelfHolder059
    {
        internal static bool Invoke(ISOAssistantBase _Assistant, AssistantParameter _Parameter)
        {
            IntPtr method = typeof(ISOAssistantBase).GetMethod("RemoveParameter", new Type[] { typeof(AssistantParameter) }).MethodHandle.GetFunctionPointer();
            Func<AssistantParameter, bool> baseCall = (Func<AssistantParameter, bool>)Activator.CreateInstance(typeof(Func<AssistantParameter, bool>), _Assistant, method);
            return baseCall(_Parameter);
        }
    }

    /// <summary>Fills the guide bush choices of an element assistant.</summary>
    internal static partial class InstanceHolder1208
    {
        internal static void Run(VariableInitializationElementAssistant _Assistant)
        {
            _Assistant.FillGuideBushTypeParameter();
        }
    }

    /// <summary>Fills the bar loader choices of an element assistant.</summary>
    internal static partial class AgateHolder
    {
        internal static void Run(VariableInitializationElementAssistant _Assistant)
        {
            _Assistant.FillBarLoaderTypeParameter();
        }
    }

    /// <summary>Fills the extractor choices of an element assistant.</summary>
    internal static partial class InstanceHolder304
    {
        internal static void Run(VariableInitializationElementAssistant _Assistant)
        {
            _Assistant.FillExtratorType();
        }
    }
}

namespace Singletons
{
    /// <summary>The one instance of FeedAssistant's predicate cache.</summary>
    internal static partial class SingletonHolder11126
    {
        internal static FeedAssistant.PredicateCache Invoke()
        {
            return new FeedAssistant.PredicateCache();
        }
    }
}

namespace Singletons
{
    internal static partial class InstanceHolder1182
    {
        internal static bool AreEqual(string _First, string _Second)
        {
            return Invoke(_First, _Second);
        }
    }

    internal static partial class CalmCobble
    {
        internal static string GetName(Obnotec.TISIS.ISOAssistant.AssistantParameter _Parameter) { return _Parameter.Name; }
    }
}
