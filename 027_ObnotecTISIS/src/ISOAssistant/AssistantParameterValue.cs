/*
 * Holds the view-model for one function parameter in the ISO assistant. AssistantParameterValue
 * pairs a label with a value. AssistantParameter gathers a parameter's display data, its allowed
 * values, its anchor in the edited AvalonEdit document and a linked FunctionParameter. Setters
 * raise PropertyChanged with the property's name so bound views refresh. AssistantParameter
 * subscribes to its current value object and FunctionParameter and re-raises their changes as its
 * own: a "Value" change on the value object becomes "Value" here, and a "HasValue" change on the
 * FunctionParameter is copied into HasValue. Dispose detaches from the linked FunctionParameter
 * and disposes it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Document;
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAssistant
{
    /// <summary>
    /// Clase que almacena un valor con su etiqueta
    /// </summary>
    public partial class AssistantParameterValue : INotifyPropertyChanged
    {
        /************************************************************************/
        /* MEMBERS                                                              */
        /************************************************************************/

        #region members
        private string mLabel;
        private string mValue;

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Raised through OnPropertyChanged by the Label and Value setters; AssistantParameter
        /// listens to it to forward inner value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Etiqueta
        /// </summary>
        public string Label
        {
            get { return mLabel; }
            // The notification fires even when the new label equals the old one, so assigning the
            // same text twice notifies listeners twice.
            set { mLabel = value; OnPropertyChanged("Label"); }
        }
        /// <summary>
        /// Valor
        /// </summary>
        public AssistantValueText Value
        {
            get { return mValue; }
            set { mValue = value; OnPropertyChanged("Value"); }
        }
        #endregion

        #region Constructores
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public AssistantParameterValue()
        {
            // Starting from empty strings instead of null means a freshly built instance never
            // returns null for its label.
            mLabel = string.Empty;
            mValue = string.Empty;
        }
        #endregion

        #region Events

        #region OnPropertyChanged
        /// <summary>
        /// The setters pass explicit names, which take precedence over CallerMemberName; only a
        /// call without an argument takes the calling member's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Reading the delegate into a local first means a handler removed between the null
            // check and the call cannot cause a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Parametro de una función
    /// </summary>
    public partial class AssistantParameter : INotifyPropertyChanged, IDisposable
    {
        /************************************************************************/
        /* MEMBERS                                                              */
        /************************************************************************/

        #region members
        private string mName;
        private string mImage;
        /// <summary>
        /// An AvalonEdit TextAnchor moves its offset as text before it is inserted or deleted, so
        /// the stored position follows edits to the document.
        /// </summary>
        private TextAnchor mStartOffset;
        /// <summary>
        /// A plain int, so unlike StartOffset it is not adjusted when the document changes.
        /// </summary>
        private int mValueLength;
        /// <summary>
        /// Always assign it through the Value property so that the PropertyChanged subscription
        /// follows the current object.
        /// </summary>
        private AssistantParameterValue mValue;
        private FunctionParameter mParameter;
        private string mLocalizableName;
        private string mLocalizableDescription;
        private bool mIsOptional;
        private string mUnitType;
        private bool mHasValue;
        /// <summary>
        /// Created empty by the constructor, but the setter accepts any list including null.
        /// </summary>
        private List<AssistantParameterValue> mAllowedValues;
        private bool mIsAxisValue;
        private int mLineOrder;
        private bool mVisible;
        private string mDefaultText;
        private IFunction mFunction;
        private ValidationRule mValidationRule;
        private string mPropertyName;
        #region INotifyPropertyChanged Members
        /// <summary>
        /// Besides direct setter calls, this also fires for inner "Value" changes and
        /// FunctionParameter "HasValue" changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #endregion


        /************************************************************************/
        /* PROPERTIES                                                           */
        /************************************************************************/

        #region PROPERTIES
        /// <summary>
        /// Nombre
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; OnPropertyChanged("Name"); }
        }

        /// <summary>
        /// Imagen
        /// </summary>
        public string Image
        {
            get { return mImage; }
            set { mImage = value; OnPropertyChanged("Image"); }
        }
        /// <summary>
        /// Nombre de la función
        /// </summary>
        public string LocalizableName
        {
            get { return mLocalizableName; }
            set { mLocalizableName = value; OnPropertyChanged("LocalizableName"); }
        }
        /// <summary>
        /// Descripción de la función
        /// </summary>
        public string LocalizableDescription
        {
            get { return mLocalizableDescription; }
            set { mLocalizableDescription = value; OnPropertyChanged("LocalizableDescription"); }
        }

        /// <summary>
        /// Texto por defecto
        /// </summary>
        public string DefaultText
        {
            get { return mDefaultText; }
            set { mDefaultText = value; OnPropertyChanged("DefaultText"); }
        }


        /// <summary>
        /// Indica si el parámetro es un valor de la cota
        /// </summary>
        public bool IsAxisValue
        {
            get { return mIsAxisValue; }
            set { mIsAxisValue = value; OnPropertyChanged("IsAxisValue"); }
        }

        /// <summary>
        /// Anchor al inicio de la función
        /// </summary>
        public TextAnchor StartOffset
        {
            get { return mStartOffset; }
            set { mStartOffset = value; OnPropertyChanged("StartOffset"); }
        }

        /// <summary>
        /// Indica la longitud del valor del parámetro
        /// </summary>
        public int ValueLength
        {
            get { return mValueLength; }
            set { mValueLength = value; OnPropertyChanged("ValueLength"); }
        }

        /// <summary>
        /// Valor
        /// </summary>
        public AssistantParameterValue Value
        {
            get { return mValue; }
            set
            {
                // Unhooking the old object first stops a replaced value from forwarding its
                // changes here, and keeps a reassignment of the same instance from adding a second
                // handler.
                if (mValue != null)
                {
                    mValue.PropertyChanged -= AssistantParameterValue_PropertyChanged;
                }
                mValue = value;
                if (mValue != null)
                {
                    mValue.PropertyChanged += AssistantParameterValue_PropertyChanged;
                }
                // An ArgumentException thrown by a listener is logged with code 12 and then thrown
                // again, so the caller still sees the failure after the mapping is stored.
                try
                {
                    OnPropertyChanged("Value");
                }
                catch (ArgumentException e)
                {
                    Obnotec.ServiceWindows.Controls.ServiceLogger.LogError(EventLogManager.GetEventLog(), e, 12);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Only the inner "Value" change is forwarded; a "Label" change on the value object does
        /// not notify listeners of this parameter.
        /// </summary>
        private void AssistantParameterValue_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "Value")
            {
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Indica si el parámetro es opcional
        /// </summary>
        public bool IsOptional
        {
            get { return mIsOptional; }
            set { mIsOptional = value; OnPropertyChanged("IsOptional"); }
        }

        /// <summary>
        /// Indica el tipo de la unidad del parámetro
        /// </summary>
        public string UnitType
        {
            get { return mUnitType; }
            set { mUnitType = value; OnPropertyChanged("UnitType"); }
        }

        /// <summary>
        /// Indica el número de línea del parámetro
        /// </summary>
        public int LineOrder
        {
            get { return mLineOrder; }
            set { mLineOrder = value; OnPropertyChanged("LineOrder"); }
        }

        /// <summary>
        /// Indica si el parámetro es visible
        /// </summary>
        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; OnPropertyChanged("Visible"); }
        }

        /// <summary>
        /// Indica el parámetro de la función
        /// </summary>
        public FunctionParameter Parameter
        {
            get { return mParameter; }
            set
            {
                // Same swap pattern as Value: detach from the old parameter, store, attach to the
                // new one, then notify.
                if (mParameter != null)
                {
                    mParameter.PropertyChanged -= FunctionParameter_PropertyChangedEventHandler;
                }
                mParameter = value;
                if (mParameter != null)
                {
                    mParameter.PropertyChanged += FunctionParameter_PropertyChangedEventHandler;
                }
                OnPropertyChanged("Parameter");
            }
        }

        /// <summary>
        /// The sender is cast rather than using mParameter, and anything that is not a
        /// FunctionParameter is ignored.
        /// </summary>
        private void FunctionParameter_PropertyChangedEventHandler(object sender, PropertyChangedEventArgs args)
        {
            FunctionParameter param = sender as FunctionParameter;
            if (param != null)
            {
                if (args.PropertyName == "HasValue")
                {
                    // Goes through the HasValue setter, so listeners of this parameter also get a
                    // "HasValue" notification.
                    HasValue = param.HasValue;
                }
            }
        }

        /// <summary>
        /// Función
        /// </summary>
        public IFunction Function
        {
            get { return mFunction; }
            // This setter, like those of ValidationRule and PropertyName, raises no
            // PropertyChanged, so bindings on them are not refreshed after assignment.
            set { mFunction = value; }
        }

        /// <summary>
        /// Indica si el parámetro tiene valor
        /// </summary>
        public bool HasValue
        {
            get { return mHasValue; }
            // Also written by the FunctionParameter handler; a direct assignment holds only until
            // the linked parameter next reports "HasValue".
            set { mHasValue = value; OnPropertyChanged("HasValue"); }
        }

        /// <summary>
        /// Valores permitidos
        /// </summary>
        public List<AssistantParameterValue> AllowedValues
        {
            get { return mAllowedValues; }
            set { mAllowedValues = value; OnPropertyChanged("AllowedValues"); }
        }

        /// <summary>
        /// Validation rule
        /// </summary>
        public ValidationRule ValidationRule
        {
            get { return mValidationRule; }
            set { mValidationRule = value; }
        }

        /// <summary>
        /// Nombre de la propiedad que se alterará
        /// </summary>
        public string PropertyName
        {
            get { return mPropertyName; }
            set { mPropertyName = value; }
        }


        #endregion

        #region Constructores
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public AssistantParameter()
        {
            mAllowedValues = new List<AssistantParameterValue>();
            // Assigned to the field, not through Value, so no subscription is made: changes on
            // this initial object are not forwarded until Value is set.
            mValue = new AssistantParameterValue();
            // Parameters are visible unless a caller sets Visible to false.
            mVisible = true;
        }
        #endregion

        #region Functions Methods
        /// <summary>
        /// Libera los recursos
        /// </summary>
        public void Dispose()
        {
            // The handler is removed before disposing, so the disposed object keeps no reference
            // back to this instance through its event.
            if (this.mParameter != null)
            {
                mParameter.PropertyChanged -= FunctionParameter_PropertyChangedEventHandler;
                mParameter.Dispose();
            }
        }
        #endregion
        #region Events

        #region OnPropertyChanged
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
        #endregion
    }
}
