/*
 * Pairs one M code action with the time it occurs, the ISO synchronized step it belongs to and its
 * M code channel; GeneratorResult stores these in lists keyed by an integer channel number.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
namespace TISIS.Generator.Data
{
    public class MCodeInformation
    {
        private GenericMCodeAction mvcGenericMCode;
        private double mvcTime;
        private ISOSynchroStep mvcIsoSynchroStep;
        private MCodeChannel mvcMCodeChannel;

        /// <summary>
        /// Every field keeps its default, so Time is zero and the three references are null until
        /// set.
        /// </summary>
        public MCodeInformation()
        {
        }

        public GenericMCodeAction GenericMCode
        {
            get { return mvcGenericMCode; }
            set { mvcGenericMCode = value; }
        }

        public double Time
        {
            get { return mvcTime; }
            set { mvcTime = value; }
        }

        public ISOSynchroStep IsoSynchroStep
        {
            get { return mvcIsoSynchroStep; }
            set { mvcIsoSynchroStep = value; }
        }

        public MCodeChannel MCodeChannel
        {
            get { return mvcMCodeChannel; }
            set { mvcMCodeChannel = value; }
        }
    }
}
