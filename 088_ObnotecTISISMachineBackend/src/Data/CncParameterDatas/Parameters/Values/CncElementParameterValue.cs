/*
 * Holds one value per element key K for a CNC parameter, in a dictionary whose keys carry the Path
 * and ChannelNumber each value belongs to. CurrentValues and the path indexer filter that
 * dictionary by path and by this instance's channel, returning new ObservableDictionary objects.
 * AddAxisValue and Replace fill or merge entries, Select and ResetSelect move the Selected flag,
 * and HasChanged rolls up the change state of the contained values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TISIS.MachineBackend.Access.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Elements;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values
{
    //* Para poder cambiar el valor desde fuera
    public class CncElementParameterValue<K, T> : CncElementParameterValueBase
        where K : ElementParameterBase
        where T : System.IConvertible
    {

        public CncElementParameterValue(global::TISIS.MachineBackend.Access.Data.Enum.EnumParameterArrangeType _ElementType)
            :base(_ElementType)
		{
            Values = new Dictionary<K, CncParameterValue<T>>();
        }

		

        /// <summary>
        /// Declared with new, so it hides the base Values; code that reaches this object through
        /// the base type sees the base member, not this typed dictionary.
        /// </summary>
        public new Dictionary<K, CncParameterValue<T>> Values { get; set; }

        /// <summary>
        /// Me devuelve sólo los valores que marco el path inicializado
        /// </summary>
        public ObservableDictionary<K , CncParameterValue<T> > CurrentValues
		{
			get
			{
                // Filters on both the instance's Path and ChannelNumber; ToDictionary builds a
                // separate dictionary, so adding or removing keys in the result leaves Values
                // untouched, though the value objects are shared.
                Dictionary<K, CncParameterValue<T>> _Result = (from _KeyPair in Values
															  where _KeyPair.Key.Path == this.Path
															  where _KeyPair.Key.ChannelNumber == this.ChannelNumber
															  select _KeyPair).ToDictionary(pair => pair.Key, pair => pair.Value);

                return new ObservableDictionary<K, CncParameterValue<T> >(_Result);
			}
		}

        public override bool HasChanged
		{
            get
			{
                if (this.Values.Count == 0)
                    return false;

                // True as soon as one contained value reports a change; an empty dictionary
                // reports none.
                return this.Values.Values.Any(c => c.HasChanged);
			}
		}

        /// <summary>
        /// Devuelve los valores de ese path
        /// </summary>
        /// <param name="_PathNumber"></param>
        /// <returns></returns>
        public ObservableDictionary<K, CncParameterValue<T>> this[int _PathNumber]
        {
            get
            {
                // Same filter as CurrentValues, but the path comes from the caller while the
                // channel still comes from this instance; with ChannelNumber 1, this[2] returns
                // only entries whose key has Path 2 and ChannelNumber 1.
                Dictionary<K, CncParameterValue<T>> _Result = (from _KeyPair in Values
                                                               where _KeyPair.Key.Path == _PathNumber && _KeyPair.Key.ChannelNumber == this.ChannelNumber
                                                               select _KeyPair).ToDictionary(pair => pair.Key, pair => pair.Value);

                return new ObservableDictionary<K, CncParameterValue<T>>(_Result);
            }
        }

        /// <summary>
        /// Indica si ya se había dado valores para el path indicado...
        /// </summary>
        /// <param name="_ActualPath"></param>
        /// <returns></returns>
        public override bool HasAlreadyGetPath(int _ActualPath)
        {
            // True when any entry exists for the path on this instance's channel; a null
            // dictionary counts as no entries.
            if (this.Values != null)
                return (from _KeyPair in Values
                        where _KeyPair.Key.Path == _ActualPath
                        && _KeyPair.Key.ChannelNumber == this.ChannelNumber
                        select _KeyPair).Count() > 0;

            return false;
        }

        /// <summary>
        /// Me selecciona el valor en caso de que sea necesario
        /// </summary>
        /// <param name="_Value"></param>
        public override void Select(CncParameterValueBase _Value)
        {
            // Every flag is cleared and set again only on the entry matching _Value under ==, so
            // if none matches, all entries end up unselected.
            foreach (var _ValueInList in Values)
			{
                _ValueInList.Value.Selected = false;

                if(_Value == _ValueInList.Value)
				{
                    _ValueInList.Value.Selected = true;
				}
			}
        }

        /// <summary>
        /// Phata resetear los valores. (Por si había seleccionado justo a última hora)
        /// </summary>
        public override void ResetSelect()
        {
            foreach (var _ValueInList in Values)
            {
                _ValueInList.Value.Selected = false;
            }
        }


        public void AddAxisValue(K _Element, T _Value)
        {
            // An existing key keeps its stored object and takes the new value through Replace
            // without the NC flag, so that object's setter runs and raises its notifications.
            var _NewValue = new CncParameterValue<T>() { Value = _Value };
            if (Values.ContainsKey(_Element))
            {
                Values[_Element].Replace(_NewValue, false);
                return;
            }

            _NewValue.Replace(_NewValue, false);
            // A new key stores the freshly made wrapper itself.
            Values.Add(_Element, _NewValue);
        }

        /// <summary>
        /// Reemplaza el valor actual
        /// </summary>
        /// <param name="_Value"></param>
        public override void Replace(global::TISIS.MachineBackend.Access.Data.CncValueBase _Value, bool _TakeFromNC = false)
        {
            // Only a value of the exact same generic type is merged; anything else is ignored and
            // no notification is raised.
            if (_Value is CncElementParameterValue<K, T>)
            {
                var _ElementParameter = _Value as CncElementParameterValue<K, T>;

                //! If has changed, I have to set the base to change the arrange
                this.SetChange(_ElementParameter.HasChanged);

                // Keys already present update their stored object in place and pass _TakeFromNC
                // on; new keys take the incoming object itself, which is then shared with
                // _ElementParameter; keys absent from the incoming value stay as they are.
                foreach (var _KeyPair in _ElementParameter.Values)
                {
                    var _Element = _KeyPair.Key;
                    var _ParameterValue = _KeyPair.Value;
                    if (Values.ContainsKey(_Element))
                    {
                        Values[_Element].Replace(_ParameterValue, _TakeFromNC);
                    }
                    else
                        Values.Add(_Element, _ParameterValue);
                }
                // One container-level notification follows the merge, even when no entry changed.
                OnValueChanged(this, "Había cambiado");
            }
        }
    }

}
