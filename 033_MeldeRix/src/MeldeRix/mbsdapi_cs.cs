/*
 * Managed wrappers over a native toolpath tree, plus a plain parameter holder for helices. The
 * parent properties and collections link the levels: a pass has slices, a slice has sections, a
 * section has section fits, and a fit has moves. Each wrapper constructor allocates a small native
 * holder, fills it from the source pointer through a Module1 call, and keeps the result.
 * GetMWObject unwraps that holder to the underlying mw type. Each collection enumerates a managed
 * list on the parent when one is set, and otherwise a native-backed iterator. Dispose releases the
 * subclass's native object first and then the base class's.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using cadcam;

namespace MeldeRix
{	
	/// <summary>
	/// Every property reads or writes its backing field directly with no checks, so a zero radius
	/// or a negative tolerance is stored as given.
	/// </summary>
	public class HelixGenerationParameters
	{
		/// <summary>
		/// Each vector is rebuilt with new Vectord(...), so the copy holds its own four vector
		/// objects. The scalars and flags are copied by value. A null argument throws on the first
		/// field access.
		/// </summary>
		public HelixGenerationParameters(HelixGenerationParameters other)
		{

			centerArc = new Vectord(other.centerArc);
			normalArc = new Vectord(other.normalArc);
			startPoint = new Vectord(other.startPoint);
			toolOrientation = new Vectord(other.toolOrientation);
			radius = other.radius;
			sweepAngle = other.sweepAngle;
			height = other.height;
			isCCW = other.isCCW;
			tolerance = other.tolerance;
			feedRate = other.feedRate;
			isRapid = other.isRapid;
		}
		/// <summary>
		/// Centre and start point default to the origin, and the normal and tool orientation to +Z
		/// (0,0,1). Tolerance starts at 0.01, and every other value starts at zero or false.
		/// </summary>
		public HelixGenerationParameters()
		{

			centerArc = new Vectord(0,0,0);
			normalArc = new Vectord(0,0,1);
			startPoint = new Vectord(0,0,0);
			toolOrientation = new Vectord(0,0,1);
			height = 0;
			sweepAngle = 0;
			radius = 0;
			isCCW = false;
			tolerance = .01;
			feedRate = 0;
			isRapid = false;
		}

		public Vectord CenterArc
		{
			get { return centerArc; }
			set { centerArc = value; }
		}
		public Vectord NormalArc
		{
			get { return normalArc; }
			set { normalArc = value; }
		}
		public Vectord StartPoint
		{
			get { return startPoint; }
			set { startPoint = value; }
		}
		public Vectord ToolOrientation
		{
			get { return toolOrientation; }
			set { toolOrientation = value; }
		}
		public double Radius
		{
			get { return radius; }
			set { radius = value; }
		}
		public double SweepAngle
		{
			get { return sweepAngle; }
			set { sweepAngle = value; }
		}
		public double Height
		{
			get { return height; }
			set { height = value; }
		}
		public double FeedRate
		{
			get { return feedRate; }
			set { feedRate = value; }
		}
		public double Tolerance
		{
			get { return tolerance; }
			set { tolerance = value; }
		}
		public bool IsCCW
		{
			// The U1 marshalling sends this bool as a single byte when it crosses into native
			// code.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return isCCW; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { isCCW = value; }
		}
		public bool IsRapid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return isRapid; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { isRapid = value; }
		}

		Vectord centerArc;
		Vectord normalArc;
		Vectord startPoint;
		Vectord toolOrientation;
		double radius;
		double sweepAngle;
		double height;
		bool isCCW;
		double tolerance;
		double feedRate;
		bool isRapid;
	}

	public partial class CNCMove : IDisposable
	{
		/// <summary>
		/// Deep-copies the source move. An 88-byte buffer is filled from source by tnj, then
		/// wrapped in an 8-byte holder by spe. If either allocation returns null, the result is
		/// null and pCNCMove stays null.
		/// </summary>
		unsafe internal CNCMove(mwCNCMove* source)
		{
			pCNCMove = null;
			Native.ot* holder = (Native.ot*)global::Module1.@new(8u);
			bool holderOwned = false;
			Native.ot* created;
			try
			{
				if (holder != null)
				{
					mwCNCMove* copy = (mwCNCMove*)global::Module1.@new(88u);
					bool copyOwned = false;
					mwCNCMove* copied;
					try
					{
						if (copy != null)
							copied = global::Module1.tnj(copy, source);
						else
							copied = null;
						// The flag is set only after tnj returns. If tnj throws, the finally below
						// deletes the raw buffer so it does not leak.
						copyOwned = true;
					}
					finally
					{
						if (!copyOwned)
							global::Module1.delete(copy);
					}
					// copied is null here when the 88-byte allocation failed, and spe receives
					// that null.
					created = global::Module1.spe(holder, copied);
				}
				else
				{
					created = null;
				}
				// As with the inner buffer, the holder is deleted only when spe throws before this
				// point.
				holderOwned = true;
			}
			finally
			{
				if (!holderOwned)
					global::Module1.delete(holder);
			}
			// The field is written only after every native call has succeeded. If any call throws,
			// pCNCMove keeps the null assigned at the top.
			pCNCMove = created;
		}

		/// <summary>
		/// Unlike the mwCNCMove overload, this passes source straight to spe with no intermediate
		/// copy.
		/// </summary>
		unsafe internal CNCMove(Native.ot* source)
		{
			pCNCMove = null;
			Native.ot* holder = (Native.ot*)global::Module1.@new(8u);
			bool holderOwned = false;
			Native.ot* created;
			try
			{
				if (holder != null)
					created = global::Module1.spe(holder, source);
				else
					created = null;
				holderOwned = true;
			}
			finally
			{
				if (!holderOwned)
					global::Module1.delete(holder);
			}
			pCNCMove = created;
		}

		public TPSectionFit ParentFit
		{
			get { return parentFit; }
			set { parentFit = value; }
		}

		void Destroy()
		{
			uqe();
		}

		/// <summary>
		/// Unwraps the holder through ppv. GetMWObjectPtr returns the holder pointer itself.
		/// </summary>
		unsafe internal mwCNCMove* GetMWObject()
		{
			return global::Module1.ppv(pCNCMove);
		}

        unsafe internal Native.ot* GetMWObjectPtr()
        {
            return pCNCMove;
        }

		/// <summary>
		/// Both branches call uqe, so the disposing flag does not change what is released.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				uqe();
			}
			else
			{
				uqe();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		unsafe Native.ot* pCNCMove;

		TPSectionFit parentFit;
	}

	public partial class CNC3AxMove : CNCMove
	{
		unsafe internal mw3axMove* GetMWObject()
		{
			return global::Module1.mcr(p3AxMove);
		}
        unsafe internal Native.ou* GetMWObjectPtr()
        {
            return p3AxMove;
        }

		unsafe Native.ou* p3AxMove;
		/// <summary>
		/// The subclass releases its own object with uqg first. base.Dispose then releases the
		/// CNCMove holder in a finally block, so it still runs if uqg throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					uqg();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		void Destroy()
		{
			uqg();
		}
	}

	public partial class CNC5AxMove : CNCMove
	{
		unsafe internal mw5axMove* GetMWObject()
		{
			return global::Module1.mcs(p5AxMove);
		}

        unsafe internal Native.ov* GetMWObjectPtr()
        {
            return p5AxMove;
        }


		unsafe Native.ov* p5AxMove;
		/// <summary>
		/// Same order as the 3-axis move: uqi, then the base release.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					uqi();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		void Destroy()
		{
			uqi();
		}
	}

	public partial class CNC6AxMove : CNCMove
	{
		unsafe internal mw6axMove* GetMWObject()
		{
			return global::Module1.mct(p6AxMove);
		}

		unsafe internal Native.ow* GetMWObjectPtr()
		{
			return p6AxMove;
		}

		unsafe Native.ow* p6AxMove;
		/// <summary>
		/// Same order again: uqk, then the base release.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					uqk();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		void Destroy()
		{
			uqk();
		}
	}

	public partial class CNCMoveIterator : IEnumerator<MeldeRix.CNCMove>
	{
		unsafe mwTPSectionFit* fit;
		unsafe Standard.ox* it;
		unsafe Standard.ox* end;
		unsafe MyMoveVisitor* visitor;
		TPSectionFit parent;

		/// <summary>
		/// The non-generic Current forwards to the typed Current.
		/// </summary>
		object System.Collections.IEnumerator.Current
		{
			get { return Current; }
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				uqm();
			}
			else
			{
				uqm();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		void Destroy()
		{
			uqm();
		}
	}

	public class CNCMoveCollection : IEnumerable, IEnumerable<MeldeRix.CNCMove>
	{
		/// <summary>
		/// Prefers the parent fit's managed moveList when it is non-null. Otherwise it builds a
		/// CNCMoveIterator over the native fit. The parent is read on every call, so setting
		/// moveList later affects later enumerations.
		/// </summary>
		public virtual IEnumerator<MeldeRix.CNCMove> GetEnumerator()
		{
			TPSectionFit fit = sectionFit;
			if (fit.moveList != null)
				return fit.moveList.GetEnumerator();
			unsafe
			{
				return new CNCMoveIterator(fit.GetMWObject(), fit);
			}
		}

		/// <summary>
		/// Routes the explicit non-generic IEnumerable.GetEnumerator through a virtual method that
		/// a subclass can override.
		/// </summary>
		public virtual IEnumerator GetEnumerator2()
		{
			return GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator2();
		}

		TPSectionFit sectionFit;

		internal CNCMoveCollection(TPSectionFit sectionFit)
		{
			this.sectionFit = sectionFit;
		}
	}

	public partial class TPSectionFit : IDisposable
	{
		/// <summary>
		/// rru fills an 8-byte holder from source, using the same ownership flag as the move
		/// constructors. moveCollection is created after the pointer is set, so Moves is non-null
		/// from construction until release.
		/// </summary>
		unsafe internal TPSectionFit(Native.OutlineRecord* source)
		{
			pTPSectionFit = null;
			Native.OutlineRecord* holder = (Native.OutlineRecord*)global::Module1.@new(8u);
			bool holderOwned = false;
			Native.OutlineRecord* created;
			try
			{
				if (holder != null)
					created = global::Module1.rru(holder, source);
				else
					created = null;
				holderOwned = true;
			}
			finally
			{
				if (!holderOwned)
					global::Module1.delete(holder);
			}
			pTPSectionFit = created;
			moveCollection = new CNCMoveCollection(this);
		}

		unsafe internal mwTPSectionFit* GetMWObject()
		{
			return global::Module1.ppu(pTPSectionFit);
		}

		unsafe internal Native.OutlineRecord* GetMWObjectPtr()
		{
			return pTPSectionFit;
		}

		unsafe Native.OutlineRecord* pTPSectionFit;

		CNCMoveCollection moveCollection;

		TPSection parentSection;

		public TPSection ParentSection
		{
			get { return parentSection; }
			set { parentSection = value; }
		}

		public CNCMoveCollection Moves
		{
			get { return moveCollection; }
		}
		private void Destroy()
		{
			ReleaseNative();
		}
		/// <summary>
		/// Calls rrt and then deletes the holder. The field is then cleared, so a second call skips
		/// the native part. moveCollection is disposed only if its runtime type implements
		/// IDisposable. Either way it is set to null, so Moves returns null afterwards.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			Native.OutlineRecord* current = pTPSectionFit;
			if (current != null)
			{
				global::Module1.rrt(current);
				global::Module1.delete(current);
			}
			pTPSectionFit = null;
			IDisposable disposeObj = moveCollection as IDisposable;
			if (disposeObj != null)
				disposeObj.Dispose();
			moveCollection = null;
		}
	/// <summary>
	/// The capacity comes from GetMovesCount cast to int; for a count of 3, the list starts with
	/// room for 3 and grows if more are yielded. The using block disposes the enumerator, including
	/// a native-backed one.
	/// </summary>
	public List<MeldeRix.CNCMove> GetMoves()
	{
		List<MeldeRix.CNCMove> moves = new List<CNCMove>((int)GetMovesCount());
		using (IEnumerator<CNCMove> it = moveCollection.GetEnumerator())
		{
			while (it.MoveNext())
				moves.Add(it.Current);
		}
		return moves;
	}

		/// <summary>
		/// Both branches call ReleaseNative, so the flag does not change what is released.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class HelixInformation : IDisposable
	{
		unsafe cadcam.mwHelixFitInfoGetter* pHelixInfo;

		/// <summary>
		/// Fills a 4-byte holder through slf, passing helixFit cast to mwTPSectionFit*. The holder
		/// is deleted only if slf throws.
		/// </summary>
		unsafe internal HelixInformation(mwTPHelixFit* helixFit)
		{
			pHelixInfo = null;
			mwHelixFitInfoGetter* holder = (mwHelixFitInfoGetter*)global::Module1.@new(4u);
			bool holderOwned = false;
			mwHelixFitInfoGetter* created;
			try
			{
				if (holder != null)
					created = global::Module1.slf(holder, (mwTPSectionFit*)helixFit);
				else
					created = null;
				holderOwned = true;
			}
			finally
			{
				if (!holderOwned)
					global::Module1.delete(holder);
			}
			pHelixInfo = created;
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
			else
			{
				uqq();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		void Destroy()
		{
			uqq();
		}
	}

	public partial class TPHelixFit : TPSectionFit
	{
		unsafe internal mwTPHelixFit* GetMWObject()
		{
			return global::Module1.mcu(pTPHelixFit);
		}

		unsafe internal Native.oz* GetMWObjectPtr()
		{
			return pTPHelixFit;
		}

		unsafe Native.oz* pTPHelixFit;
		/// <summary>
		/// The helix object is released first, then the base fit's holder and move collection. The
		/// base call sits in a finally block so it runs even on failure.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		void Destroy()
		{
			ReleaseNative();
		}
		/// <summary>
		/// Calls rrq and then deletes the holder. The null check and the reset make repeated
		/// disposal skip the native calls.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			Native.oz* current = pTPHelixFit;
			if (current != null)
			{
				global::Module1.rrq(current);
				global::Module1.delete(current);
			}
			pTPHelixFit = null;
		}
	}

	public partial class TPPolyLineFit : TPSectionFit
	{
		unsafe internal mwTPPolyLineFit* GetMWObject()
		{
			return global::Module1.mcv(pTPPolyLineFit);
		}

		unsafe internal Native.pa* GetMWObjectPtr()
		{
			return pTPPolyLineFit;
		}

		unsafe Native.pa* pTPPolyLineFit;
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		void Destroy()
		{
			ReleaseNative();
		}
		/// <summary>
		/// Same pattern as the helix fit, but with rrr.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			Native.pa* current = pTPPolyLineFit;
			if (current != null)
			{
				global::Module1.rrr(current);
				global::Module1.delete(current);
			}
			pTPPolyLineFit = null;
		}
	}

	public partial class SectionFitIterator : IEnumerator<TPSectionFit>
	{
		unsafe mwTPSection* section;
		unsafe Standard.pb* it;
		unsafe Standard.pb* end;
		unsafe MySectionFitVisitor* visitor;
		TPSection parent;

		object System.Collections.IEnumerator.Current
		{
			get { return Current; }
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				uqw();
			}
			else
			{
				uqw();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		void Destroy()
		{
			uqw();
		}
	}

	public class SectionFitCollection : IEnumerable, IEnumerable<MeldeRix.TPSectionFit>
	{
		/// <summary>
		/// Mirrors CNCMoveCollection: the section's fitList when set, otherwise a
		/// SectionFitIterator over the native section.
		/// </summary>
		public virtual IEnumerator<MeldeRix.TPSectionFit> GetEnumerator()
		{
			TPSection sct = section;
			if (sct.fitList != null)
				return sct.fitList.GetEnumerator();
			unsafe
			{
				return new SectionFitIterator(sct.GetMWObject(), sct);
			}
		}

		public virtual IEnumerator GetEnumerator2()
		{
			return GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator2();
		}

		TPSection section;

		internal SectionFitCollection(TPSection section)
		{
			this.section = section;
		}
	}

	public partial class TPSection : IDisposable
	{
		/// <summary>
		/// spg fills an 8-byte holder from source, which is deleted only if spg throws. The fit
		/// collection is created once the pointer is stored.
		/// </summary>
		unsafe internal TPSection(Native.pc* source)
		{
			pTPSection = null;
			Native.pc* holder = (Native.pc*)global::Module1.@new(8u);
			bool holderOwned = false;
			Native.pc* created;
			try
			{
				if (holder != null)
					created = global::Module1.spg(holder, source);
				else
					created = null;
				holderOwned = true;
			}
			finally
			{
				if (!holderOwned)
					global::Module1.delete(holder);
			}
			pTPSection = created;
			sectionFits = new SectionFitCollection(this);
		}

		unsafe internal mwTPSection* GetMWObject()
		{
			return global::Module1.ppt(pTPSection);
		}

		unsafe internal Native.pc* GetMWObjectPtr()
		{
			return pTPSection;
		}

		unsafe Native.pc* pTPSection;

		SectionFitCollection sectionFits;

		TPSlice parentSlice;
		private void Destroy()
		{
			ReleaseNative();
		}
		/// <summary>
		/// Calls sph, deletes the holder, clears the field, and disposes sectionFits only if its
		/// type implements IDisposable, then sets it to null. After this, SectionFits returns null.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			Native.pc* current = pTPSection;
			if (current != null)
			{
				global::Module1.sph(current);
				global::Module1.delete(current);
			}
			pTPSection = null;
			IDisposable disposeObj = sectionFits as IDisposable;
			if (disposeObj != null)
				disposeObj.Dispose();
			sectionFits = null;
		}
		/// <summary>
		/// The local list shadows the field of the same name, so the field is reached through
		/// this.sectionFits. The capacity comes from GetSectionsFitCount.
		/// </summary>
		public List<MeldeRix.TPSectionFit> GetSectionFits()
		{
			List<MeldeRix.TPSectionFit> sectionFits = new List<TPSectionFit>((int)GetSectionsFitCount());
			using (IEnumerator<TPSectionFit> it = this.sectionFits.GetEnumerator())
			{
				while (it.MoveNext())
					sectionFits.Add(it.Current);
			}
			return sectionFits;
		}

		/// <summary>
		/// Both branches call ReleaseNative.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public TPSlice ParentSlice
		{
			get { return parentSlice; }
			set { parentSlice = value; }
		}

		public SectionFitCollection SectionFits
		{
			get { return sectionFits; }
		}
	}

	public partial class TPContour : TPSection
	{
		unsafe internal mwTPContour* GetMWObject()
		{
			return global::Module1.mcw(pTPContour);
		}

		unsafe internal Native.pd* GetMWObjectPtr()
		{
			return pTPContour;
		}

		unsafe Native.pd* pTPContour;
		/// <summary>
		/// Releases the contour's object with ura, then the base section in a finally block.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ura();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		void Destroy()
		{
			ura();
		}
	}

	public partial class TPLink : TPSection
	{
		unsafe internal mwTPLink* GetMWObject()
		{
			return global::Module1.mcx(pTPLink);
		}

		unsafe internal Native.pe* GetMWObjectPtr()
		{
			return pTPLink;
		}

		unsafe Native.pe* pTPLink;
		/// <summary>
		/// Releases the link's object with urc, then the base section in a finally block.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					urc();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		void Destroy()
		{
			urc();
		}
	}

	public partial class SectionIterator : IEnumerator<TPSection>
	{
		unsafe mwTPSlice* slice;
		unsafe Standard.pf* it;
		unsafe Standard.pf* end;
		unsafe MySectionVisitor* visitor;
		TPSlice parent;

		object System.Collections.IEnumerator.Current
		{
			get { return Current; }
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ure();
			}
			else
			{
				ure();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		void Destroy()
		{
			ure();
		}
	}

	public class SectionCollection : IEnumerable, IEnumerable<MeldeRix.TPSection>
	{
		/// <summary>
		/// Uses the slice's sectionList when set, otherwise a SectionIterator over the native
		/// slice.
		/// </summary>
		public virtual IEnumerator<MeldeRix.TPSection> GetEnumerator()
		{
			TPSlice sls = slice;
			if (sls.sectionList != null)
				return sls.sectionList.GetEnumerator();
			unsafe
			{
				return new SectionIterator(sls.GetMWObject(), sls);
			}
		}

		public virtual IEnumerator GetEnumerator2()
		{
			return GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator2();
		}

		TPSlice slice;

		internal SectionCollection(TPSlice slice)
		{
			this.slice = slice;
		}
	}

	public partial class TPSlice : IDisposable
	{
		/// <summary>
		/// Deep-copies the slice. A 16-byte buffer is filled by lgi, then wrapped by spi in an
		/// 8-byte holder. Each buffer is deleted only if a later call throws before its ownership
		/// flag is set.
		/// </summary>
		unsafe internal TPSlice(mwTPSlice* source)
		{
			pTPSlice = null;
			Native.pg* holder = (Native.pg*)global::Module1.@new(8u);
			bool holderOwned = false;
			Native.pg* created;
			try
			{
				if (holder != null)
				{
					mwTPSlice* copy = (mwTPSlice*)global::Module1.@new(16u);
					bool copyOwned = false;
					mwTPSlice* copied;
					try
					{
						if (copy != null)
							copied = global::Module1.lgi(copy, source);
						else
							copied = null;
						copyOwned = true;
					}
					finally
					{
						if (!copyOwned)
							global::Module1.delete(copy);
					}
					created = global::Module1.spi(holder, copied);
				}
				else
				{
					created = null;
				}
				holderOwned = true;
			}
			finally
			{
				if (!holderOwned)
					global::Module1.delete(holder);
			}
			pTPSlice = created;
			sections = new SectionCollection(this);
		}

		/// <summary>
		/// Passes source straight to spi with no copy, unlike the mwTPSlice overload.
		/// </summary>
		unsafe internal TPSlice(Native.pg* source)
		{
			pTPSlice = null;
			Native.pg* holder = (Native.pg*)global::Module1.@new(8u);
			bool holderOwned = false;
			Native.pg* created;
			try
			{
				if (holder != null)
					created = global::Module1.spi(holder, source);
				else
					created = null;
				holderOwned = true;
			}
			finally
			{
				if (!holderOwned)
					global::Module1.delete(holder);
			}
			pTPSlice = created;
			sections = new SectionCollection(this);
		}

		unsafe internal mwTPSlice* GetMWObject()
		{
			return global::Module1.mcy(pTPSlice);
		}

		unsafe internal Native.pg* GetMWObjectPtr()
		{
			return pTPSlice;
		}

		unsafe Native.pg* pTPSlice;

		SectionCollection sections;
		/// <summary>
		/// Both branches call urg.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				urg();
			}
			else
			{
				urg();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		private void Destroy()
		{
			urg();
		}
	/// <summary>
	/// Same pattern as GetMoves: the capacity comes from GetSectionsCount, and the enumerator is
	/// disposed by using.
	/// </summary>
	public List<MeldeRix.TPSection> GetSections()
	{
		List<TPSection> sections = new List<TPSection>((int)GetSectionsCount());
		using (IEnumerator<TPSection> it = this.sections.GetEnumerator())
		{
			while (it.MoveNext())
				sections.Add(it.Current);
		}
		return sections;
	}

		public TPPass ParentPass
		{
			get { return parentPass; }
			set { parentPass = value; }
		}

		public SectionCollection Sections
		{
			get { return sections; }
		}

		TPPass parentPass;
	}

	public partial class SliceIterator : IEnumerator<TPSlice>
	{
		unsafe mwTPPass* pass;
		unsafe Standard.ph* it;
		unsafe Standard.ph* end;
		TPPass parent;

		object System.Collections.IEnumerator.Current
		{
			get { return Current; }
		}
		/// <summary>
		/// Two separate 4-byte holders are filled: the first by tjt into it, the second by tjs into
		/// end. Each is deleted only if its call throws. A null allocation leaves the matching
		/// pointer null.
		/// </summary>
		unsafe internal SliceIterator(mwTPPass* pass, TPPass parent)
		{
			this.pass = pass;
			Standard.ph* beginHolder = (Standard.ph*)global::Module1.@new(4u);
			bool beginOwned = false;
			Standard.ph* begin;
			try
			{
				if (beginHolder != null)
					begin = global::Module1.tjt(pass, beginHolder);
				else
					begin = null;
				beginOwned = true;
			}
			finally
			{
				if (!beginOwned)
					global::Module1.delete(beginHolder);
			}
			it = begin;
			Standard.ph* endHolder = (Standard.ph*)global::Module1.@new(4u);
			bool endOwned = false;
			Standard.ph* last;
			try
			{
				if (endHolder != null)
					last = global::Module1.tjs(pass, endHolder);
				else
					last = null;
				endOwned = true;
			}
			finally
			{
				if (!endOwned)
					global::Module1.delete(endHolder);
			}
			end = last;
			this.parent = parent;
			// tjr is applied to it only after both positions and the parent have been stored.
			global::Module1.tjr(it);
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				uri();
			}
			else
			{
				uri();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		private void Destroy()
		{
			uri();
		}
	}

	public class SliceCollection : IEnumerable, IEnumerable<MeldeRix.TPSlice>
	{
		/// <summary>
		/// Uses the pass's sliceList when set, otherwise a SliceIterator built from the native
		/// pass.
		/// </summary>
		public virtual IEnumerator<MeldeRix.TPSlice> GetEnumerator()
		{
			TPPass ps = pass;
			if (ps.sliceList != null)
				return ps.sliceList.GetEnumerator();
			unsafe
			{
				return new SliceIterator(ps.GetMWObject(), ps);
			}
		}

		public virtual IEnumerator GetEnumerator2()
		{
			return GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator2();
		}

		TPPass pass;

		internal SliceCollection(TPPass pass)
		{
			this.pass = pass;
		}
	}
}
