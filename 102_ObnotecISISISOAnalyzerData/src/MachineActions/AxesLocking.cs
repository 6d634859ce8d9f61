/*
 * A machine action with a lock element and two flags, locking and synchronized code; the
 * constructor creates the lock element, so a new instance never starts with it null.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
	public class AxesLocking : MachineAction
	{

		private LockElement lockElement;

		private bool locking;

		private bool synchronizedCode;

		public AxesLocking()
		{
			LockElement = new LockElement();
		}

		public LockElement LockElement { get => lockElement; set => lockElement = value; }

		public bool Locking { get => locking; set => locking = value; }

		public bool SynchronizedCode { get => synchronizedCode; set => synchronizedCode = value; }
	}
}
