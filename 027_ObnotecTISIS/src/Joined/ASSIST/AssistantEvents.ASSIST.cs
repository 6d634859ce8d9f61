// The base steps the EvoDECO 10 assistants run in their constructors: the state refresh, the
// length unit text of the parameters and the hook-up of the parameters' change events (after every value
// set, since a set may replace parameters: each parameter is hooked once).
using System.ComponentModel;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>Tells the view that the assistant's state (all its properties) changed.</summary>
        protected void StateChanged()
        {
            OnPropertyChanged(null);
        }

        /// <summary>Shows the length parameters in the assistant's unit (mm or inch).</summary>
        protected void SetUnitString()
        {
            string l_Length = m_Unit == Obnotec.DNCLib.EnumUnit.MM ? "mm" : "inch";
            foreach (AssistantParameter l_Parameter in Parameters)
            {
                if (l_Parameter.Unit == "mm" || l_Parameter.Unit == "inch")
                {
                    l_Parameter.Unit = l_Length;
                }
            }
        }

        /// <summary>Hooks the change event of every parameter (once each): a changed value refreshes the assistant.</summary>
        protected void SubscribeEvents()
        {
            foreach (AssistantParameter l_Parameter in Parameters)
            {
                l_Parameter.PropertyChanged -= OnAssistantParameterChanged;
                l_Parameter.PropertyChanged += OnAssistantParameterChanged;
            }
        }

        private void OnAssistantParameterChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == "Value")
            {
                OnPropertyChanged("Parameters");
            }
        }
    }
}
