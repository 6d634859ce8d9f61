/*
 * Wraps an ISO program function as a list of editable wizard parameters and writes every parameter
 * edit back into the program editor's document. The constructor builds Parameters by reflection:
 * from class-level MacroParametersAttribute entries plus leftover dictionary entries for macro
 * functions, otherwise from FunctionParameter properties and double-parameter dictionaries.
 * InitializeValue, called later, anchors each programmed value in the document and only then
 * subscribes to parameter changes. A "Value" change goes to SetParameter or RemoveParameter. Both
 * edit the text, shift the offsets of later parameter tokens and adjust the function block length,
 * with IsInUpdate set while they run. Dispose detaches the language and parameter handlers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using Localizer = Obnotec.TISIS.Localization.LocalizationManager;

namespace Obnotec.TISIS.ISOAssistant
{
    /// <summary>
    /// This class is used by all wizards. It implements IDisposable and INotifyPropertyChanged.
    /// </summary>
    public abstract partial class ISOAssistantBase : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Program editor. 
        /// </summary>
        private ProgramEditor m_ProgramEditor = null;

        /// <summary>
        /// Function to be implemented.
        /// </summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction m_Function = null;

        /// <summary>
        /// The list with all parameters
        /// </summary>
        protected System.Collections.ObjectModel.ObservableCollection<AssistantParameter> m_Parameters = null;

        /// <summary>
        /// The localization key of the wizard name
        /// </summary>
        private string m_LocalizableName;

        /// <summary>
        /// The localization key of the wizard description
        /// </summary>
        private string m_LocalizableDescription;

        /// <summary>
        /// The localization key of the wizard short name
        /// </summary>
        private string m_LocalizableShortName;

        /// <summary>
        /// Actual machine unit.
        /// </summary>
        protected Obnotec.DNCLib.EnumUnit m_Unit;

        /// <summary>
        /// The localized name of the wizard
        /// </summary>
        private string m_LocalizedName;

        /// <summary>
        /// Indicates if the wizard should be disposed automatically
        /// </summary>
        private bool m_IsDisposable = false;

        /// <summary>
        /// Indicates that the wizard is changing the program
        /// </summary>
        private bool m_IsInUpdate = false;

        /// <summary>
        /// Initialize the wizard with the given values.
        /// </summary>
        /// <param name="_Function">The function which is wrapped</param>
        /// <param name="_ProgramEditor">The program editor</param>
        /// <param name="_Unit">Actual machine unit.</param>
        /// <param name="_FeedMode">Actual machine feedmode</param>
        protected ISOAssistantBase(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
        {
            // Dispose removes this handler by passing a new delegate for the same method. Removal
            // still works because delegates with the same target and method compare equal.
            Localizer.LanguageChanged += new EventHandler<EventArgs>(OnLanguageChanged);
            IsInUpdate = false;
            IsDisposable = true;
            m_Function = _Function;
            m_ProgramEditor = _ProgramEditor;
            m_Unit = _Unit;
            // Assigned through the property so PropertyChanged is raised. It starts empty so the
            // non-macro branch can add to it directly.
            Parameters = new System.Collections.ObjectModel.ObservableCollection<AssistantParameter>();
            Type tFunction = _Function.GetType();
            // Attributes are searched with inheritance. If several match, each pass overwrites the
            // keys, so the last one enumerated wins.
            foreach (FunctionAttribute attribute in tFunction.GetCustomAttributes(typeof(FunctionAttribute), true).Cast<FunctionAttribute>())
            {
                // The setter also runs UpdateLocalizedName, so LocalizedName follows every key
                // assigned here.
                LocalizableName = attribute.Name;
                LocalizableDescription = attribute.Description;
                LocalizableShortName = attribute.ShortName;
            }
            // Without a FunctionAttribute, or with an empty name, the key falls back to the
            // function's type name.
            if (string.IsNullOrEmpty(LocalizableName))
            {
                LocalizableName = tFunction.Name;
            }
            // The description key falls back to the name key, so it is never empty at this point.
            if (string.IsNullOrEmpty(LocalizableDescription))
            {
                LocalizableDescription = LocalizableName;
            }
            // Macro functions keep their values in a Parameters dictionary keyed by KeyName. The
            // wizard entries for them are described by class-level MacroParametersAttribute
            // entries instead of properties.
            Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase macroFunction = _Function as Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase;
            if (macroFunction != null)
            {
                // Entries are collected here first so that they can be sorted once by Index
                // afterwards.
                System.Collections.ObjectModel.ObservableCollection<AssistantParameter> parameters = new System.Collections.ObjectModel.ObservableCollection<AssistantParameter>();
                foreach (MacroParametersAttribute macroParam in tFunction.GetCustomAttributes(typeof(MacroParametersAttribute), true).Cast<MacroParametersAttribute>())
                {
                    AssistantParameter p = new AssistantParameter();
                    p.LocalizableName = macroParam.Name;
                    // An entry that already exists in the macro reuses that parameter object, so
                    // the wizard and the macro share it.
                    if (macroFunction.Parameters.ContainsKey(macroParam.KeyName))
                    {
                        p.MacroParameter = macroFunction.Parameters[macroParam.KeyName];
                    }
                    else
                    {
                        Type propertyValueType = macroParam.ParameterType;
                        // Builds the closed generic type from the attribute's type. For example, a
                        // ParameterType of double gives FunctionParameter<double>, created with
                        // the KeyName as its only constructor argument.
                        Type propertyType = typeof(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<>).MakeGenericType(new Type[] { propertyValueType });
                        p.MacroParameter = (Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter)Activator.CreateInstance(propertyType, new object[] { macroParam.KeyName });
                    }
                    // IsValid starts as whether the parameter currently holds a value.
                    p.IsValid = p.MacroParameter.HasValue;
                    p.LocalizableDescription = macroParam.Description;
                    p.ExtendedPath = macroParam.ExtendedPath;
                    p.Name = macroParam.Name;
                    p.ShortName = macroParam.ShortName;
                    p.CheckText = macroParam.CheckText;
                    p.Index = macroParam.LineOrder;
                    // Fills the display unit text. An unsupported unit type throws
                    // NotSupportedException out of the constructor.
                    setUnitTypeToParameter(p, macroParam.UnitType, m_Unit, _FeedMode);
                    if (string.IsNullOrEmpty(p.LocalizableDescription))
                    {
                        p.LocalizableDescription = p.LocalizableName;
                    }
                    parameters.Add(p);
                }
                // Replaces the collection with one sorted by LineOrder. The LINQ ordering is
                // stable, so entries with equal LineOrder keep their collection order.
                Parameters = new System.Collections.ObjectModel.ObservableCollection<AssistantParameter>(from item in parameters orderby item.Index select item);

                // A second pass adds macro dictionary entries that no attribute described. An
                // entry counts as described when some wizard parameter already holds the same
                // value by the == comparison.
                foreach (KeyValuePair<string, FunctionParameter> cur in macroFunction.Parameters)
                {
                    if (Parameters.FirstOrDefault(r => r.MacroParameter == cur.Value) == null)
                    {
                        AssistantParameter p = new AssistantParameter();
                        p.LocalizableName = cur.Key;
                        p.MacroParameter = cur.Value;
                        p.IsValid = cur.Value.HasValue;
                        p.LocalizableDescription = p.LocalizableName;
                        // An Index of -1 marks an undescribed entry. When such a parameter is
                        // first written, SetParameter appends it after the furthest positioned
                        // value instead of placing it by order.
                        p.Index = -1;
                        p.Function = _Function;
                        Parameters.Add(p);
                    }
                }
            }
            else
            {
                // For ordinary functions, the public properties of the function type decide which
                // parameters exist.
                PropertyInfo[] properties = tFunction.GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo cur = properties[i];
                    // IsSubclassOf is false for FunctionParameter itself, so only derived types
                    // such as FunctionParameter<double> are picked up here.
                    if (cur.PropertyType.IsSubclassOf(typeof(FunctionParameter)))
                    {
                        AssistantParameter parameter = new AssistantParameter();
                        parameter.LocalizableName = cur.Name;
                        // Holds the object returned by the property getter, so later edits act on
                        // that object.
                        parameter.MacroParameter = (FunctionParameter)cur.GetValue(_Function, null);
                        parameter.IsValid = parameter.MacroParameter.HasValue;
                        // Ordering, unit, PropertyName and display texts come only from a
                        // FunctionParameterAttribute. A property without one keeps the defaults of
                        // AssistantParameter and gets no unit text.
                        foreach (FunctionParameterAttribute configureParam in cur.GetCustomAttributes(typeof(FunctionParameterAttribute), true).Cast<FunctionParameterAttribute>())
                        {
                            parameter.LocalizableDescription = configureParam.Description;
                            parameter.ExtendedPath = configureParam.ExtendedPath;
                            parameter.Name = configureParam.Name;
                            parameter.ShortName = configureParam.ShortName;
                            parameter.CheckText = configureParam.CheckText;
                            parameter.Index = configureParam.LineOrder;
                            parameter.Function = _Function;
                            parameter.PropertyName = cur.Name;
                            setUnitTypeToParameter(parameter, configureParam.UnitType, m_Unit, _FeedMode);
                        }
                        if (string.IsNullOrEmpty(parameter.LocalizableDescription))
                        {
                            parameter.LocalizableDescription = parameter.LocalizableName;
                        }
                        Parameters.Add(parameter);
                    }
                    else if (cur.PropertyType == typeof(System.Collections.Generic.IDictionary<string, Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>>))
                    {
                        IDictionary<string, FunctionParameter<double>> functionParameters = cur.GetValue(_Function, null) as IDictionary<string, FunctionParameter<double>>;
                        foreach (KeyValuePair<string, Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>> current in functionParameters)
                        {
                            AssistantParameter parameter = new AssistantParameter();
                            parameter.LocalizableName = current.Key;
                            parameter.IsRequired = true;
                            parameter.LocalizableDescription = parameter.LocalizableName;
                            parameter.MacroParameter = current.Value;
                            parameter.IsValid = parameter.MacroParameter.HasValue;
                            parameter.Function = _Function;
                            Parameters.Add(parameter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The localization key of the wizard name
        /// </summary>
        public string LocalizableName
        {
            get
            {
                return m_LocalizableName;
            }
            set
            {
                // The localized name is refreshed before the key change is announced.
                m_LocalizableName = value;
                UpdateLocalizedName();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The localization key of the wizard short name
        /// </summary>
        public string LocalizableShortName
        {
            get
            {
                return m_LocalizableShortName;
            }
            set
            {
                m_LocalizableShortName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The localized name for the Wizard
        /// </summary>
        public string LocalizedName
        {
            get
            {
                return m_LocalizedName;
            }
            set
            {
                // Also set from UpdateLocalizedName, so a language change raises a notification
                // for this property.
                m_LocalizedName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The localization key of the wizard description
        /// </summary>
        public string LocalizableDescription
        {
            get
            {
                return m_LocalizableDescription;
            }
            set
            {
                m_LocalizableDescription = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The function which is wrapped in the wizard
        /// </summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction Function
        {
            get
            {
                return m_Function;
            }
        }

        /// <summary>
        /// Converts the given object to a string using its ToString() method
        /// </summary>
        /// <param name="_Object"></param>
        /// <returns></returns>
        private string ConvertToString(object _Object)
        {
            // Used for values that are not variables. For numbers, parameterless ToString formats
            // with the current culture, unlike the invariant formatting that SetParameter tries
            // first.
            return _Object.ToString();
        }

        /// <summary>
        /// Initalize the wizard parameters with the values programmed for the function
        /// </summary>
        /// <param name="_Function">The function</param>
        /// <param name="_ProgramEditor">The editor</param>
        protected void InitializeValue(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ProgramEditor _ProgramEditor)
        {
            // Mirrors the two constructor branches and must run after the constructor has filled
            // Parameters.
            Type type = _Function.GetType();
            if (_Function is Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase)
            {
                foreach (AssistantParameter parameter in Parameters)
                {
                    // Only parameters that already appear in the program get an anchor, a value
                    // and a length. The others keep a null ValueAnchor, which keeps them out of
                    // SetParameter's insert-position search.
                    if (parameter.MacroParameter.HasValue)
                    {
                        // The anchor is placed on the value token, so SetParameter later finds
                        // where to replace through ValueAnchor.Offset.
                        parameter.ValueAnchor = _ProgramEditor.Document.CreateAnchor(parameter.MacroParameter.CodeElement.Value.Offset);
                        // A value given as a variable keeps its source text from the value token,
                        // not the value it evaluates to.
                        parameter.ParameterValue.Value = !parameter.MacroParameter.HasVariable ? ConvertToString(parameter.MacroParameter.Value) : parameter.MacroParameter.CodeElement.Value.Value;
                        // When there is a choice list, the selected entry is switched to the one
                        // with exactly matching text. If nothing matches, the edited value object
                        // stays.
                        if (parameter.PossibleValues.Count() > 1)
                        {
                            AssistantParameterValue item = parameter.PossibleValues.FirstOrDefault(r => r.Value == parameter.ParameterValue.Value);
                            if (item != null)
                            {
                                parameter.ParameterValue = item;
                            }
                        }
                        // SetParameter uses ValueLength both as the replace length and to compute
                        // how far later tokens shift.
                        parameter.ValueLength = parameter.MacroParameter.CodeElement.Value.Length;
                        parameter.IsValid = parameter.MacroParameter.HasValue;
                    }
                }
            }
            else
            {
                // Wizard entries are matched to properties by LocalizableName, which the
                // constructor set to the property name.
                PropertyInfo[] properties = type.GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo propertyInfo = properties[i];
                    if (propertyInfo.PropertyType.IsSubclassOf(typeof(FunctionParameter)))
                    {
                        AssistantParameter parameter = Parameters.FirstOrDefault<AssistantParameter>(r => r.LocalizableName == propertyInfo.Name);
                        if (parameter != null)
                        {
                            if (parameter.MacroParameter.HasValue)
                            {
                                parameter.ValueAnchor = _ProgramEditor.Document.CreateAnchor(parameter.MacroParameter.CodeElement.Value.Offset);
                                parameter.ParameterValue.Value = !parameter.MacroParameter.HasVariable ? ConvertToString(parameter.MacroParameter.Value) : parameter.MacroParameter.CodeElement.Value.Value;
                                if (parameter.PossibleValues.Count() > 1)
                                {
                                    AssistantParameterValue item = parameter.PossibleValues.FirstOrDefault(r => r.Value == parameter.ParameterValue.Value);
                                    if (item != null)
                                    {
                                        parameter.ParameterValue = item;
                                    }
                                }
                                parameter.ValueLength = parameter.MacroParameter.CodeElement.Value.Length;
                                parameter.IsValid = parameter.MacroParameter.HasValue;
                            }
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(System.Collections.Generic.IDictionary<string, Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>>))
                    {
                        // Entries are matched to wizard parameters by dictionary key, the same
                        // name the constructor used.
                        IDictionary<string, FunctionParameter<double>> dictionary = propertyInfo.GetValue(_Function, null) as IDictionary<string, FunctionParameter<double>>;
                        foreach (KeyValuePair<string, FunctionParameter<double>> current in dictionary)
                        {
                            AssistantParameter parameter = Parameters.FirstOrDefault<AssistantParameter>(r => r.LocalizableName == current.Key);
                            if (parameter.MacroParameter.HasValue)
                            {
                                parameter.ValueAnchor = _ProgramEditor.Document.CreateAnchor(parameter.MacroParameter.CodeElement.Value.Offset);
                                parameter.ParameterValue.Value = !parameter.MacroParameter.HasVariable ? ConvertToString(parameter.MacroParameter.Value) : parameter.MacroParameter.CodeElement.Value.Value;
                                if (parameter.PossibleValues.Count() > 1)
                                {
                                    AssistantParameterValue item = parameter.PossibleValues.FirstOrDefault(r => r.Value == parameter.ParameterValue.Value);
                                    if (item != null)
                                    {
                                        parameter.ParameterValue = item;
                                    }
                                }
                                parameter.ValueLength = parameter.MacroParameter.CodeElement.Value.Length;
                                parameter.IsValid = parameter.MacroParameter.HasValue;
                            }
                        }
                    }
                }
            }
            // Handlers are attached only after all values are loaded, so the assignments above do
            // not reach Parameter_PropertyChanged through these subscriptions.
            foreach (AssistantParameter current2 in Parameters)
            {
                if (current2 != null)
                {
                    current2.PropertyChanged += new PropertyChangedEventHandler(Parameter_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// Updates the localized name from the localization key.
        /// </summary>
        private void UpdateLocalizedName()
        {
            // Nothing is looked up while the key is still null.
            if (LocalizableName != null)
            {
                LocalizedName = Localizer.GetText(LocalizableName, false);
            }
        }

        /// <summary>
        /// Localizes the wizard name again when the language changes.
        /// </summary>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            UpdateLocalizedName();
        }

        /// <summary>
        /// Sets the display unit of a parameter.
        /// </summary>
        private void setUnitTypeToParameter(AssistantParameter _Parameter, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType _UnitType, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
        {
            // Turns the attribute's unit kind into display text. Any machine unit other than MM
            // gives inch texts.
            switch (_UnitType)
            {
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None:
                    {
                        _Parameter.Unit = "";
                        break;
                    }
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length:
                    _Parameter.Unit = _Unit == Obnotec.DNCLib.EnumUnit.MM ? "mm" : "inch";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.AngleByLenght:
                    _Parameter.Unit = (_Unit == Obnotec.DNCLib.EnumUnit.MM ? "mm" : "inch") + "/°";
                    break;
                // Follows the feed mode. For example, LengthByTime with MM gives "mm/min", and any
                // other feed mode with MM gives "mm/U".
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Feed:
                    _Parameter.Unit = (_FeedMode == Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode.LengthByTime) ? ((_Unit == Obnotec.DNCLib.EnumUnit.MM) ? "mm/min" : "inch/min") : ((_Unit == Obnotec.DNCLib.EnumUnit.MM) ? "mm/U" : "inch/U");
                    break;
                // Fixed per-minute feed, independent of the feed mode.
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.FeedG94:
                    _Parameter.Unit = (_Unit == Obnotec.DNCLib.EnumUnit.MM) ? "mm/min" : "inch/min";
                    break;
                // Fixed per-revolution feed, independent of the feed mode.
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.FeedG95:
                    _Parameter.Unit = (_Unit == Obnotec.DNCLib.EnumUnit.MM) ? "mm/U" : "inch/U";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Time:
                    _Parameter.Unit = "s";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.SpindleSpeed:
                    _Parameter.Unit = "RPM";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Degree90:
                    _Parameter.Unit = "°";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Degree180:
                    _Parameter.Unit = "°";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Angle:
                    _Parameter.Unit = "°";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Count:
                    _Parameter.Unit = "";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.MilliTime:
                    _Parameter.Unit = "ms";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.SurfaceSpindleSpeed:
                    _Parameter.Unit = "m/min";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.MetricOrInch:
                    _Parameter.Unit = _Unit == Obnotec.DNCLib.EnumUnit.MM ? "mm" : "inch";
                    break;
                case Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.SpindleSpeedSurfaceSpeed:
                    _Parameter.Unit = _Unit == Obnotec.DNCLib.EnumUnit.MM ? "RPM" : "SLM";
                    break;
                // Any unit kind not listed ends in NotSupportedException, which also aborts the
                // constructor.
                default:
                    throw new NotSupportedException("This unit type is not yet implemented.");
            }
        }

        /// <summary>
        /// Writes or removes the parameter in the program when its value changes.
        /// </summary>
        void Parameter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes named "Value" are acted on. Other property notifications from a
            // parameter are ignored.
            AssistantParameter parameter = sender as AssistantParameter;
            if (parameter != null)
            {
                if (e.PropertyName == "Value")
                {
                    // Non-blank text is written into the program and nothing else happens. For
                    // example, typing "200" inserts the parameter or replaces its old value.
                    if (!string.IsNullOrWhiteSpace(parameter.ParameterValue.Value))
                    {
                        bool doSetParameter = SetParameter(parameter, parameter.ParameterValue.Value);
                        return;
                    }
                    // Blank text removes the parameter from the program only if it was valid. The
                    // IsInUpdate check stops a removal from starting while the wizard itself is
                    // editing the document.
                    if (parameter.IsValid)
                    {
                        if (!IsInUpdate)
                        {
                            bool removeParameterResult = RemoveParameter(parameter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The list of all parameters
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<AssistantParameter> Parameters
        {
            get
            {
                return m_Parameters;
            }
            set
            {
                m_Parameters = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Indicates that the wizard is changing the program.
        /// </summary>
        public bool IsInUpdate
        {
            get
            {
                return m_IsInUpdate;
            }
            // No notification is raised for this flag. Subclasses and the edit methods set it
            // around document changes.
            protected set
            {
                m_IsInUpdate = value;
            }
        }

        /// <summary>
        /// Set this value if the wizard should dispose automatically or not (used by dialog windows).
        /// </summary>
        public bool IsDisposable
        {
            get
            {
                return m_IsDisposable;
            }
            set
            {
                m_IsDisposable = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Remove a parameter from the program.
        /// </summary>
        /// <param name="_Parameter">Given parameter to remove.</param>
        /// <returns>Operation result.</returns>
        public virtual bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Set for the whole removal so that change events raised meanwhile do not start
            // another removal.
            IsInUpdate = true;
            bool returnCode = false;
            if (_Parameter != null)
            {
                if (_Parameter.MacroParameter != null)
                {
                    if (_Parameter.MacroParameter.CodeElement != null)
                    {
                        // Removes the key and value as one span, which assumes the value directly
                        // follows the key. Example: in "G1 X12.5" the key "X" is at offset 3 with
                        // value "12.5", so offset 3 and length 5. The loop below takes in the
                        // blank at offset 2, giving offset 2 and length 6, which removes " X12.5".
                        int length = _Parameter.MacroParameter.CodeElement.Key.Length + _Parameter.MacroParameter.CodeElement.Value.Length;
                        int offset = _Parameter.MacroParameter.CodeElement.Key.Offset;
                        //remove the leading blanks too
                        while (offset > 0 && m_ProgramEditor.Document.GetCharAt(offset - 1) == ' ')
                        {
                            offset -= 1;
                            length += 1;
                        }

                        //remove parameter
                        m_ProgramEditor.Document.Remove(offset, length);

                        //recompute indexes
                        Block functionBlock = _Parameter.MacroParameter.CodeElement.Block;
                        // The block shrinks by everything removed, including the leading blanks.
                        functionBlock.Length -= length;
                        // Every token that lies after the removed key moves left by the removed
                        // length. Tokens before it keep their offsets.
                        foreach (AssistantParameter par in Parameters)
                        {
                            if (par.MacroParameter != null)
                            {
                                if (par.MacroParameter.HasValue)
                                {
                                    if (par.MacroParameter.CodeElement != null)
                                    {
                                        if (par.MacroParameter.CodeElement.Key.Offset > _Parameter.MacroParameter.CodeElement.Key.Offset)
                                        {
                                            par.MacroParameter.CodeElement.Key.Offset -= length;
                                            par.MacroParameter.CodeElement.Value.Offset -= length;
                                        }
                                    }
                                }
                            }
                        }
                        // Cleared only after the shift loop, because that loop still reads the
                        // removed key's offset.
                        _Parameter.MacroParameter.CodeElement = null;
                        // With HasValue false, a later SetParameter takes the insert branch
                        // instead of replacing at a stale position.
                        if (_Parameter.MacroParameter.HasValue)
                        {
                            _Parameter.MacroParameter.HasValue = false;
                        }
                    }
                }
            }
            IsInUpdate = false;

            return returnCode;
        }

        /// <summary>
        /// Set a parameters' value and add it to the text editor / Program editor.
        /// </summary>
        /// <param name="_Parameter">The parameter to be changed.</param>
        /// <param name="_Value">The new value of the parameter.</param>
        /// <returns></returns>
        public virtual bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // Set for the duration of the edit. Both exits, the normal one and the exception path,
            // reset it.
            IsInUpdate = true;
            bool returnCode = false;
            if (_Parameter != null)
            {
                if (_Parameter.MacroParameter != null)
                {
                    dynamic convertedValue;
                    // A value that cannot be converted, including null, leads to
                    // ArgumentNullException below after the flag is cleared.
                    if (HasConversionOperator(_Value, _Parameter.MacroParameter.ParameterType, out convertedValue))
                    {
                        string valueText = "";
                        try
                        {
                            // Tries culture-invariant text first, so 12.5 as a double becomes
                            // "12.5". If the runtime type has no ToString(IFormatProvider), the
                            // dynamic call throws and plain ToString is used.
                            valueText = convertedValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (Exception)
                        {
                            valueText = convertedValue.ToString();
                        }

                        // A value already in the program is edited in place. Otherwise the
                        // parameter is inserted as new text.
                        if (_Parameter.MacroParameter.CodeElement != null && _Parameter.MacroParameter.HasValue)
                        {
                            //replace the programmed value
                            if (_Parameter.ValueLength != 0)
                            {
                                m_ProgramEditor.Document.Replace(_Parameter.ValueAnchor.Offset, _Parameter.ValueLength, valueText);
                            }
                            else
                            {
                                m_ProgramEditor.Document.Insert(_Parameter.ValueAnchor.Offset, valueText);
                                _Parameter.ValueAnchor = m_ProgramEditor.Document.CreateAnchor(_Parameter.ValueAnchor.Offset - 1);
                            }

                            //correct the offsets of the following parameters
                            int difference = valueText.Length - _Parameter.ValueLength;
                            foreach (AssistantParameter par in Parameters)
                            {
                                if (par.MacroParameter != null)
                                {
                                    if (par.MacroParameter.HasValue)
                                    {
                                        if (par.MacroParameter.CodeElement != null)
                                        {
                                            if (par.MacroParameter.CodeElement.Key.Offset > _Parameter.MacroParameter.CodeElement.Key.Offset)
                                            {
                                                par.MacroParameter.CodeElement.Key.Offset += difference;
                                                par.MacroParameter.CodeElement.Value.Offset += difference;
                                            }
                                        }
                                    }
                                }
                            }
                            Block functionBlock = m_Function.Block;
                            functionBlock.Length += difference;
                        }
                        else
                        {
                            //insert a new parameter
                            string insertText = " " + _Parameter.MacroParameter.ParameterName + convertedValue;
                            // Only parameters that are anchored in the text and valid can serve as
                            // position references.
                            List<AssistantParameter> positionedParameters = m_Parameters.Where(p => p.ValueAnchor != null && p.IsValid).ToList();
                            int insertOffset;
                            if (positionedParameters.Count() != 0)
                            {
                                // A described parameter goes right after the last positioned
                                // parameter with a smaller Index, searched in collection order.
                                // Example: with A (Index 1, anchored at 10, length 3) and C (Index
                                // 3), a new B with Index 2 is inserted at 13.
                                if (_Parameter.Index >= 0)
                                {
                                    AssistantParameter previousParameter = positionedParameters.LastOrDefault(p => p.Index < _Parameter.Index);
                                    if (previousParameter != null)
                                    {
                                        insertOffset = previousParameter.ValueAnchor.Offset + previousParameter.ValueLength;
                                    }
                                    else
                                    {
                                        // When no positioned parameter comes before it, the text
                                        // goes two characters before the first positioned value.
                                        insertOffset = positionedParameters.First().ValueAnchor.Offset - 2;
                                    }
                                }
                                else
                                {
                                    // Undescribed parameters (Index below zero) go after the value
                                    // that ends furthest right.
                                    insertOffset = positionedParameters.Max(p => p.ValueAnchor.Offset + p.ValueLength);
                                }
                            }
                            else
                            {
                                // With nothing positioned yet, the text goes directly after the
                                // function's own value token.
                                insertOffset = Function.CodeElement.Value.Offset + Function.CodeElement.Value.Length;
                            }
                            m_ProgramEditor.Document.Insert(insertOffset, insertText);
                            // The anchor points at the value, past the blank and the name. For
                            // example, insertOffset 13 with name "F" gives 15.
                            _Parameter.ValueAnchor = m_ProgramEditor.Document.CreateAnchor(insertOffset + 1 + _Parameter.MacroParameter.ParameterName.Length);

                            //create the code element of the parameter
                            _Parameter.MacroParameter.CodeElement = new CodeElement();
                            _Parameter.MacroParameter.CodeElement.Block = m_Function.Block;
                            _Parameter.MacroParameter.CodeElement.Type = EnumCodeElementType.Code;
                            _Parameter.MacroParameter.CodeElement.Key = new Token
                            {
                                CodeElement = _Parameter.MacroParameter.CodeElement,
                                Length = _Parameter.MacroParameter.ParameterName.Length,
                                Offset = insertOffset + 1,
                                Value = _Parameter.MacroParameter.ParameterName
                            };
                            _Parameter.MacroParameter.CodeElement.Value = new Token
                            {
                                CodeElement = _Parameter.MacroParameter.CodeElement,
                                Length = valueText.Length,
                                Offset = _Parameter.MacroParameter.CodeElement.Key.Offset + _Parameter.MacroParameter.CodeElement.Key.Length,
                                Value = valueText
                            };

                            //correct the offsets of the following parameters
                            if (_Parameter.Index >= 0)
                            {
                                foreach (AssistantParameter par in Parameters)
                                {
                                    if (par.MacroParameter != null)
                                    {
                                        if (par.MacroParameter.HasValue)
                                        {
                                            if (par.MacroParameter.CodeElement != null)
                                            {
                                                if (par.MacroParameter.CodeElement.Key.Offset > insertOffset)
                                                {
                                                    par.MacroParameter.CodeElement.Key.Offset += insertText.Length;
                                                    par.MacroParameter.CodeElement.Value.Offset += insertText.Length;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // When HasValue was false on entry, setting it only here keeps the
                            // shift loop from moving the new parameter's own tokens, whose key
                            // offset insertOffset + 1 exceeds insertOffset.
                            _Parameter.MacroParameter.HasValue = true;
                            Block functionBlock = m_Function.Block;
                            functionBlock.Length += insertText.Length;
                        }

                        //update values
                        _Parameter.MacroParameter.CodeElement.Value.Length = valueText.Length;
                        _Parameter.ValueLength = valueText.Length;
                        _Parameter.MacroParameter.CodeElement.Value.Value = valueText;
                    }
                    else
                    {
                        IsInUpdate = false;
                        throw new ArgumentNullException();
                    }
                }
            }
            IsInUpdate = false;

            return returnCode;
        }

        /// <summary>
        /// Detaches the wizard from the localization and from its parameters.
        /// </summary>
        public void Dispose()
        {
            // Undoes the constructor's language subscription. It runs regardless of IsDisposable.
            Localizer.LanguageChanged -= new EventHandler<EventArgs>(OnLanguageChanged);
            foreach (AssistantParameter current in Parameters)
            {
                // Detaches the handler added in InitializeValue before each parameter is disposed.
                current.PropertyChanged -= new PropertyChangedEventHandler(Parameter_PropertyChanged);
                current.Dispose();
            }
        }

        /// <summary>
        /// Checks if a value can be converted to the given type.
        /// </summary>
        /// <param name="_Value">The value</param>
        /// <param name="_ToType">The type to convert to</param>
        /// <param name="_ConvertedValue">The converted value</param>
        /// <returns>True if the value can be converted, false if not</returns>
        public static bool HasConversionOperator(object _Value, Type _ToType, out object _ConvertedValue)
        {
            try
            {
                // Matches an object whose ToString returns this full type name, which is what
                // object.ToString gives for a type that does not override it. Such a value is
                // passed through without conversion.
                string valueTypeName = _Value.ToString();
                if (valueTypeName.Equals("Obnotec.ISIS.ISOAnalyzer.Data.Movements.Angle"))
                {
                    _ConvertedValue = _Value;
                    return true;
                }
                else
                {
                    // ChangeType throws for text that does not parse, such as "abc" to double, and
                    // for types without a conversion. Those cases, and a null value failing at
                    // ToString above, end in the catch and return false.
                    _ConvertedValue = System.Convert.ChangeType(_Value, _ToType);
                    return true;
                }
            }
            catch (Exception)
            {
                _ConvertedValue = null;
                return false;
            }
        }

        /// <summary>
        /// Raised when a property of the wizard changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Call the PropertyChanged event.
        /// </summary>
        /// <param name="_PropertyName">The name of the changed property</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate. CallerMemberName supplies the calling
            // setter's name, for example "LocalizableName".
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
