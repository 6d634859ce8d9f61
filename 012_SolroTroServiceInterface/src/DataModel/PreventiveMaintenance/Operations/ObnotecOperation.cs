namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations
{
    using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History;
    using SolroTro.ServiceInterface.Tools;

    /// <summary>
    /// Classe des opérations de maintenance préventive des tournos.
    /// </summary>
    public class ObnotecOperation : OperationBase
    {
        private string mLocalizedCommentaryName;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ObnotecOperation()
        {
            // Operations of this type are created non-resettable.
            IsResettable = false;
        }

        #region PROPERTIES

        /// <summary>
        /// Retourne ou set le nom localisé du commentaire
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string LocalizedCommentaryName { get => mLocalizedCommentaryName; set => mLocalizedCommentaryName = value; }

        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// Copy vers ObnotecOperation
        /// </summary>
        /// <param name="_Operation">L'objet à Copier</param>
        /// <param name="_WithHistory">Copie aussi l'historique</param>
        public override void CopyTo(OperationBase _Operation, bool _WithHistory = true)
        {
            // The base copy runs first, then the field specific to this type is added.
            base.CopyTo(_Operation, _WithHistory);

            // The extra name is copied only when the target is also a ObnotecOperation; for any
            // other target, only the base fields are copied.
            if (_Operation is ObnotecOperation operation)
            {
                operation.LocalizedCommentaryName = LocalizedCommentaryName;
            }
        }

        /// <summary>
        /// Clone de l'objet
        /// </summary>
        /// <returns>Le clone</returns>
        public override object Clone()
        {
            // MemberwiseClone would leave the clone sharing History, so the history is deep-copied
            // next; other reference fields stay shared.
            ObnotecOperation clone = (ObnotecOperation)MemberwiseClone();

            // Clone de l'historique
            clone.History = (History)Tools.Clone.DeepCopy(History);

            return clone;
        }
        #endregion METHODS
    }
}
