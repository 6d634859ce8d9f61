using System;


namespace Obnotec.TISIS.Localization.Exceptions
{
    /// <summary>
    /// Control que se dispara si hay duplicados de nombres de string localizado
    /// </summary>
    public class DuplicateStringNameException : Exception
    {
        /// <summary>
        /// Constructor de la clase de la excepcion
        /// </summary>
        /// <param name="_Message">Mensaje de error</param>
        public DuplicateStringNameException(string _Message)
            : base(_Message) { }
    }
}
