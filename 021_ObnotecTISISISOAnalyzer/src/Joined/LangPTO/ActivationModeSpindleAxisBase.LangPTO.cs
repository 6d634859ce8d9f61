// Member the PTO spindle-axis decoder (PtoLanguageBase.SpindleAxisAndG900Functions.cs) calls on the function for each word it recognises.
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation
{
    public abstract partial class ActivationModeSpindleAxisBase
    {
        private readonly List<string> informations = new List<string>();

        /// <summary>Words the decoder recognised for the function, in the order it sent them.</summary>
        public IList<string> Informations
        {
            get { return this.informations; }
        }

        /// <summary>Gives the function a word the decoder recognised (<see cref="Informations"/>).</summary>
        public void SendInformation(string _Information)
        {
            this.informations.Add(_Information);
        }
    }
}
