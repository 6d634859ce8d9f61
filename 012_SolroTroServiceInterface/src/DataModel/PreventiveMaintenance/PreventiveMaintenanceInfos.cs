using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.Attributes;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations.Infos;

namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance
{
    /// <summary>
    /// Source de données pour la liste des opérations de maintenance préventive
    /// </summary>
    public class PreventiveMaintenanceInfos : IEquatable<PreventiveMaintenanceInfos>, INotifyPropertyChanged, ICloneable
    {
        private IList<OperationBase> mOperations;
        private bool mIsOptionActivated;

        #region CONSTRUCTORS

        /// <summary>
        /// Constructeur par défault
        /// </summary>
        public PreventiveMaintenanceInfos()
        {
            // An ObservableCollection is the default, but the Operations setter accepts any IList.
            mOperations = new ObservableCollection<OperationBase>();
        }

        #endregion CONSTRUCTORS

        #region PROPERTIES

        /// <summary>
        /// Retourne <c>True</c> si la liste contient des opérations, <c>False</c> sinon.
        /// </summary>
        #pragma warning disable CA1720 // Identifier contains type name
        [DataMemberAttribute]
        public bool HasOperations => Operations.Count() > 0;

        /// <summary>
        /// Retourne l'option "Maintenance préventive surveillance" est activée. Set sur <c>true</c> si l'option est activée, 
        /// sinon <c>false</c>
        /// </summary>
        [DataMemberAttribute]
        public bool IsOptionActivated { get => mIsOptionActivated; set => mIsOptionActivated = value; }

        /// <summary>
        /// Retourne ou set la liste des opérations possibles
        /// </summary>
        [DataMemberAttribute]
        public IList<OperationBase> Operations {
            get => mOperations;
            set {
                mOperations = value;
                // Change is raised only when the list is replaced; adding or removing items raises
                // nothing from this class.
                OnPropertyChanged(nameof(Operations));
            }
        }

        /// <summary>
        /// Retourne ou set la liste des informations sur les opérations possibles
        /// </summary>
        [OPCUANode("OperationInfos")]
        public IList<OperationInfo> OperationInfos => Operations.Select(_P => _P.GetOperationInfo()).ToList();
        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// Surcharge de la fonction OnPropertyChanged
        /// </summary>
        /// <param name="_PropertyName">Nom de la propriété</param>
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // The handler is copied to a local first so an unsubscribe on another thread between
            // the null check and the call cannot leave a null handler.
            PropertyChangedEventHandler propertyChangedHandler = PropertyChanged;
            propertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Compare deux objets PreventiveMaintenanceInfos
        /// </summary>
        /// <param name="_Other">L'objet à comparer</param>
        /// <returns>True si les objets sont égaux, false sinon</returns>
        public bool Equals(PreventiveMaintenanceInfos _Other)
        {
            bool result;

            if (_Other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, _Other))
            {
                return true;
            }

            // Compare Operations
            if (Operations.Count == _Other.Operations.Count)
            {
                result = true;
                for (int i = 0; i < Operations.Count; i++)
                {
                    // Items are compared with != on OperationBase, which is reference comparison
                    // unless that type overloads it; order matters, so the same items in another
                    // order are not equal.
                    if (Operations[i] != _Other.Operations[i])
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                result = false;
            }

            if (result)
            {
                // The option flag is checked only after the lists match.
                return IsOptionActivated == _Other.IsOptionActivated;
            }

            return false;
        }

        /// <summary>
        /// Créé une copie d'un objet
        /// </summary>
        /// <returns>La copie</returns>
        public object Clone()
        {
            // This is a shallow copy: the clone shares the same Operations list, so edits to one
            // show in the other. Its PropertyChanged event also keeps the same subscribers.
            return MemberwiseClone();
        }
        #endregion METHODS

        #region EVENTS

        /// <summary>
        /// Properties has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion EVENTS
    }
}
