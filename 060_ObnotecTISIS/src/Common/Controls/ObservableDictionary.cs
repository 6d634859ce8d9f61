using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Obnotec.TISIS.Common.Controls
{
    /// <summary>
    /// Diccionario dinámico
    /// </summary>
    /// <typeparam name="TKey">Tipo clave del diccionario</typeparam>
    /// <typeparam name="TValue">Tipo valor del diccionario</typeparam>
    public class ObservableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Evento de cambio en el diccionario
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Evento de cambio en una propiedad
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public ObservableDictionary()
        {
        }

        /// <summary>
        /// Constructor parametrizado
        /// </summary>
        /// <param name="_Capacity">Capacidad</param>
        public ObservableDictionary(int _Capacity)
            : base(_Capacity)
        {
        }

        /// <summary>
        /// Constructor parametrizado
        /// </summary>
        /// <param name="_Comparer">Tipo de comparador</param>
        public ObservableDictionary(IEqualityComparer<TKey> _Comparer)
            : base(_Comparer)
        {
        }

        /// <summary>
        /// Constructor parametrizado
        /// </summary>
        /// <param name="_Dictionary">Diccionario externo</param>
        public ObservableDictionary(IDictionary<TKey, TValue> _Dictionary)
            : base(_Dictionary)
        {
        }

        /// <summary>
        /// Constructor parametrizado
        /// </summary>
        /// <param name="_Capacity">Capacidad</param>
        /// <param name="_Comparer">Tipo de comparador</param>
        public ObservableDictionary(int _Capacity, IEqualityComparer<TKey> _Comparer)
            : base(_Capacity, _Comparer)
        {
        }

        /// <summary>
        /// Constructor parametrizado
        /// </summary>
        /// <param name="_Dictionary">Diccionario externo</param>
        /// <param name="_Comparer">Tipo de comparador</param>
        public ObservableDictionary(IDictionary<TKey, TValue> _Dictionary, IEqualityComparer<TKey> _Comparer)
            : base(_Dictionary, _Comparer)
        {
        }

        /// <summary>
        /// Indizador de diccionario dinámico
        /// </summary>
        /// <param name="_Key">Clave</param>
        /// <returns>Valor asociado a la clave</returns>
        public new TValue this[TKey _Key] 
        {
            // The indexer, Add, Remove and Clear hide the base members with new. Calls made
            // through a Dictionary or IDictionary reference reach the base members and raise no
            // events.
            get
            {
                return base[_Key];
            }

            set
            {
                TValue oldValue;
                // Whether the key exists has to be read before the write. After base[_Key] is set,
                // every key exists, and Replace could no longer be told apart from Add.
                bool exists = TryGetValue(_Key, out oldValue);

                // When the key is new, oldItem holds default(TValue). It is only used in the
                // Replace branch.
                KeyValuePair<TKey, TValue> oldItem = new KeyValuePair<TKey, TValue>(_Key, oldValue);
                
                base[_Key] = value;

                KeyValuePair<TKey, TValue> newItem = new KeyValuePair<TKey, TValue>(_Key, value);

                if (exists)
                {
                    // The index is the key's position in the current Keys enumeration order. It is
                    // built by copying all keys, so each set costs time in proportion to Count.
                    this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItem, oldItem, Keys.ToList().IndexOf(_Key)));
                }
                else
                {
                    this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItem, Keys.ToList().IndexOf(_Key)));

                    // Count changes only when a key is added, so a replace raises no Count
                    // notification.
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                }
            }
        }

        /// <summary>
        /// Añade un elemento al diccionario
        /// </summary>
        /// <param name="_Key">Clave del diccionario</param>
        /// <param name="_Value">Valor del diccionario</param>
        public new void Add(TKey _Key, TValue _Value)
        {
            // A duplicate key is ignored with no event and no exception, whereas the base Add
            // would throw.
            if (!base.ContainsKey(_Key))
            {
                KeyValuePair<TKey, TValue> item = new KeyValuePair<TKey, TValue>(_Key, _Value);

                base.Add(_Key, _Value);

                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, Keys.ToList().IndexOf(_Key)));

                this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            }
        }

        /// <summary>
        /// Elimina un elemento del diccionario
        /// </summary>
        /// <param name="_Key">Clave del diccionario</param>
        public new bool Remove(TKey _Key)
        {
            TValue value;
            if (TryGetValue(_Key, out value))
            {
                // The pair is captured before removal, so the Remove event still carries the
                // removed value.
                KeyValuePair<TKey, TValue> item = new KeyValuePair<TKey, TValue>(_Key, this[_Key]);

                bool remove = base.Remove(_Key);

                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, Keys.ToList().IndexOf(_Key)));

                this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));

                return remove;
            }

            // A missing key raises no events.
            return false;
        }

        /// <summary>
        /// Limpia el diccionario
        /// </summary>
        public new void Clear()
        {
            base.Clear();

            // Reset is raised even when the dictionary was already empty, so listeners rebuild
            // their whole view.
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

            this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
        }

        /// <summary>
        /// Recibe los cambios en la colección
        /// </summary>
        /// <param name="_E">Evento de colección</param>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs _E)
        {
            // With no subscribers the event is null, and invoking it without this check would
            // throw.
            if (this.CollectionChanged != null)
            {
                this.CollectionChanged(this, _E);
            }
        }

        /// <summary>
        /// Recibe los cambios en las propiedades de la colección
        /// </summary>
        /// <param name="_E">Evento de cambio en una propiedad</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs _E)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, _E);
            }
        }
    }
}
