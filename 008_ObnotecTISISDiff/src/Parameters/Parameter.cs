/*
 * Holds one parameter: its parameter kind, its document kind and its raw argument strings. The
 * setters perform no checks.
 */
using System;
using System.Resources;

namespace Obnotec.TISISDiff.Parameters
{
    /// <summary>
    /// Définit un paramètre
    /// </summary>
    public class Parameter
    {
        private EnumTypeParameters _TypeParameters;
        private EnumTypeDocument _TypeDocument;
        private String[] _Arguments;

        #region Propertys
        public EnumTypeParameters TypeParameters
        {
            get
            {
                return this._TypeParameters;
            }
            set
            {
                this._TypeParameters = value;
            }
        }
        
        /// <summary>
        /// The array is stored and returned as the same instance, so callers share it.
        /// </summary>
        public String[] Arguments
        {
            get
            {
                return this._Arguments;
            }
            set
            {
                this._Arguments = value;
            }
        }

        public EnumTypeDocument TypeDocument
        {
            get
            {
                return this._TypeDocument;
            }
            set
            {
                this._TypeDocument = value;
            }
        }
        

        #endregion
    }
}
