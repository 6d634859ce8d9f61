/*
 * Generator error type built on ISOAnalyzerException; it passes its message and optional value
 * array to the base constructor and adds a settable channel number that defaults to zero.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace TISIS.Generator.Exception
{
    /// <summary>
    /// Classe d'exception du générateur
    /// </summary>
    public partial class GeneratorException : ISOAnalyzerException
    {
        private int mvcChannel;

        public GeneratorException(string _Message, object[] _Values = null)
            : base(_Message, _Values)
        {
        }
        public int Channel
        {
            get { return mvcChannel; }
            set { mvcChannel = value; }
        }
    }


}
