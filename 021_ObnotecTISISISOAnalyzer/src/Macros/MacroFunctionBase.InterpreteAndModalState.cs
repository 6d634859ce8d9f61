/*
 * Runs one macro function per call to Interprete and gives subclasses helpers for plane selection,
 * block bracketing, parameter access, saving and restoring modal state, and raising errors.
 * Interprete reassigns the saved-state list and the single result at the start of each run, stores
 * the incoming data, then invokes the function body. Any InterpreterException the body throws,
 * including the one SetError always throws, is recorded on that result instead of escaping.
 * PushModalState appends to interpretationDataList and both PopModalState variants read from it,
 * so a pop only acts once the list is long enough. BeginBlock and EndBlock set the flags that G18
 * and G19 check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
	public abstract partial class MacroFunctionBase : SimpleFunction
	{
		/// <summary>
		/// Builds a SetZXPlaneFunction tied to this function's block and the ZCPlane flag,
		/// interprets it with the current context, and passes its results on. The branch on
		/// m_SameBlock and m_NewISOBlock is taken outside a block, or inside one while
		/// m_NewISOBlock is set. It then reassigns m_NewISOBlock, which decides whether a later
		/// call in the same block takes the branch again.
		/// </summary>
		protected void G18(bool ZCPlane = false)
		{
			SetZXPlaneFunction setZxPlaneFunction = Holder50.Invoke();
			StaticHolder0292.AssignBlock(setZxPlaneFunction, Sentinel52.Invoke(this));
			InstanceHolder862.Apply(setZxPlaneFunction, ZCPlane);
			if (StaticHolder0522.Invoke(this))
			{
				if (!m_SameBlock || m_NewISOBlock)
				{
					DefaultHolder14.Apply(SingletonHolder0445.Apply(StaticHolder0272.Invoke(this)));
					m_NewISOBlock = EmbeddedDataReader.ReadInt32(82576) != 0;
				}
				StringBuilder stringBuilder = SingletonHolder0032.Apply(SingletonHolder0445.Apply(StaticHolder0272.Invoke(this)), StringResources.ReadString(14122));
			}
			// The sequence is materialized only when it is not already an IList, so the sink gets
			// a list and the results are not enumerated a second time.
			IEnumerable<InterpreterResult> interpreterResultEnumerable = SingletonHolder018.Apply(setZxPlaneFunction, InstanceHolder0392.GetContext(this));
			IList<InterpreterResult> results = interpreterResultEnumerable as IList<InterpreterResult> ?? interpreterResultEnumerable.ToList();
			InterpreterResultSink.Invoke(this, results);
		}

		/// <summary>
		/// Same steps as G18, but builds a SetYZPlaneFunction and passes the CZPlane flag to it.
		/// </summary>
		protected void G19(bool CZPlane = false)
		{
			SetYZPlaneFunction setYzPlaneFunction = SingletonHolder0265.Invoke();
			StaticHolder0292.AssignBlock(setYzPlaneFunction, Sentinel52.Invoke(this));
			YzPlaneInitializer.Apply(setYzPlaneFunction, CZPlane);
			if (StaticHolder0522.Invoke(this))
			{
				if (!m_SameBlock || m_NewISOBlock)
				{
					DefaultHolder14.Apply(SingletonHolder0445.Apply(StaticHolder0272.Invoke(this)));
					m_NewISOBlock = EmbeddedDataReader.ReadInt32(82580) != 0;
				}
				StringBuilder stringBuilder = SingletonHolder0032.Apply(SingletonHolder0445.Apply(StaticHolder0272.Invoke(this)), StringResources.ReadString(14131));
			}
			IEnumerable<InterpreterResult> interpreterResultEnumerable = SingletonHolder018.Apply(setYzPlaneFunction, InstanceHolder0392.GetContext(this));
			IList<InterpreterResult> results = interpreterResultEnumerable as IList<InterpreterResult> ?? interpreterResultEnumerable.ToList();
			InterpreterResultSink.Invoke(this, results);
		}

		public InterpretationDataGeneral InterpretationDataGeneral
		{
			get => interpretationData;
            set => interpretationData = value;
        }

		/// <summary>
		/// Exposes the interpretationComplete field, not a post-processor object.
		/// </summary>
		protected bool PostProcessor
		{
			get => interpretationComplete;
            set => interpretationComplete = value;
        }

		public IDictionary<string, FunctionParameter> Parameters
		{
			get => functionParameters;
            set => functionParameters = value;
        }

		public PostProcessorData PostProcessorData
		{
			get => postProcessorData;
            set => postProcessorData = value;
        }

		/// <summary>
		/// Starts from a preset flag and keeps it unless the channel-map check fails and a
		/// post-processor matching IsOwnPostProcessor is found. In that case the post-processor is
		/// applied to this function and the flag is reset. FirstOrDefault yields null when nothing
		/// matches, so no match leaves the preset value.
		/// </summary>
		private bool TryApplyPostProcessor()
		{
			bool lastISOLineHasNotMoves = EmbeddedDataReader.ReadInt32(82584) != 0;
			if (!SingletonHolder72.Apply(InstanceHolder0515.GetChannelMap(InstanceHolder0392.GetContext(this))))
			{
				PostProcessorData ownPostProcessorData = StaticHolder0142.Apply(InstanceHolder0096.Apply(InstanceHolder0392.GetContext(this))).FirstOrDefault(IsOwnPostProcessor);

				if (ownPostProcessorData != null)
				{
					InstanceHolder0802.Invoke(this, ownPostProcessorData);
					lastISOLineHasNotMoves = EmbeddedDataReader.ReadInt32(82588) != 0;
				}
			}
			return lastISOLineHasNotMoves;
		}

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			// A fresh result list and a single result are created on every call, so nothing from
			// an earlier run is returned again.
			List<InterpreterResult> interpreterResults = StaticHolder025.Invoke();
			interpretationDataList = InstanceHolder52.Invoke();
			interpreterResult = Lagoon2.Invoke();
			InstanceHolder0953.Apply(interpreterResults, interpreterResult);
			SelfInstanceHolder041.Apply(interpreterResult, this);
			SelfInstanceHolder086.Apply(interpreterResult, InstanceHolder0404.Apply(_InterpretationData));
			InstanceHolder906.Invoke(this, _InterpretationData);
			// The post-processor is looked up and its flag stored before the body runs, so the
			// body can read it.
			InstanceHolder1058.Invoke(this, TryApplyPostProcessor());
			try
			{
				FunctionInvoker.Apply(this);
			}
			catch (InterpreterException _Exception)
			{
				ExceptionListAdder.Apply(SelfHolder0892.Apply(interpreterResult), _Exception);
			}
			LabelHolder.Apply(interpreterResult, InstanceHolder0404.Apply(_InterpretationData));
			return interpreterResults;
		}

		/// <summary>
		/// Resets both block flags, so the first G18 or G19 call after it sees a fresh block state.
		/// </summary>
		protected void BeginBlock()
		{
			m_SameBlock = EmbeddedDataReader.ReadInt32(82592) != 0;
			m_NewISOBlock = EmbeddedDataReader.ReadInt32(82596) != 0;
		}

		protected void EndBlock()
		{
			m_SameBlock = EmbeddedDataReader.ReadInt32(82600) != 0;
		}

		/// <summary>
		/// When the first lookup succeeds, the answer is the negation of a test on the stored
		/// parameter. Otherwise a fixed flag is returned, not an exception.
		/// </summary>
		protected bool ParameterHasValue(string _ParameterName)
		{
			return InstanceHolder162.Apply(DateRange.Invoke(this), _ParameterName) ? SelfHolder0052.Negate(InstanceHolder1165.Apply(DateRange.Invoke(this), _ParameterName)) : EmbeddedDataReader.ReadInt32(82604) != 0;
		}

		protected bool ParameterHasVariable(string _ParameterName)
		{
			return InstanceHolder162.Apply(DateRange.Invoke(this), _ParameterName) ? MessageHolder.Apply(InstanceHolder1165.Apply(DateRange.Invoke(this), _ParameterName)) : EmbeddedDataReader.ReadInt32(82608) != 0;
		}

		/// <summary>
		/// The explicit cast throws InvalidCastException when the stored parameter is not a
		/// FunctionParameter of the requested T.
		/// </summary>
		protected T ParameterValue<T>(string _ParameterName)
		{
			return GetFunctionParameterValue<T>((FunctionParameter<T>)InstanceHolder1165.Apply(DateRange.Invoke(this), _ParameterName), InstanceHolder0392.GetContext(this), interpreterResult);
		}

		/// <summary>
		/// Only runs when the list has more entries than a threshold. It takes an entry at an
		/// offset from the end, finds this function's channel in the current context and the
		/// matching channel type in the saved data, and copies six channel settings, including feed
		/// mode and plane, from saved to current.
		/// </summary>
		protected void PopModalState()
		{
			if (StaticHolder0432.Apply(interpretationDataList) > EmbeddedDataReader.ReadInt32(82612))
			{
				GeneralChannelMatcher matcher = new GeneralChannelMatcher();
				matcher.generalData = SingletonHolder0875.Apply(interpretationDataList, StaticHolder0432.Apply(interpretationDataList) - EmbeddedDataReader.ReadInt32(82616));
				// With no matching channel, FirstOrDefault yields the default KeyValuePair, whose
				// key is zero and whose value is null.
				KeyValuePair<int, InterpretationDataChannel> channelEntry = SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)).FirstOrDefault(IsThisChannel);
				InterpretationDataChannel interpretationDataChannel1 = SingletonHolder088.Invoke(ref channelEntry);
				channelEntry = SingletonHolder0163.SelectMachine(matcher.generalData).FirstOrDefault(matcher.MatchesChannelType);
				InterpretationDataChannel interpretationDataChannel2 = SingletonHolder088.Invoke(ref channelEntry);
				Dispatcher.Apply(interpretationDataChannel1, FeedModeReader.Apply(interpretationDataChannel2));
				ResolverHolder.Apply(interpretationDataChannel1, InstanceHolder10111.Apply(interpretationDataChannel2));
				InstanceHolder945.Apply(interpretationDataChannel1, InstanceHolder1178.Apply(interpretationDataChannel2));
				InstanceHolder354.Apply(interpretationDataChannel1, SingletonHolder068.Apply(interpretationDataChannel2));
				Sentinel27.Apply(interpretationDataChannel1, InstanceHolder0055.Apply(interpretationDataChannel2));
				FrameAssigner.Apply(interpretationDataChannel1, SingletonHolder0202.Apply(interpretationDataChannel2));
				InstanceHolder435.Apply(interpretationDataList, matcher.generalData);
			}
		}

		/// <summary>
		/// Does the same restoration as PopModalState, then re-issues calls that match the restored
		/// plane, two boolean channel settings and the feed mode, so this function's own state
		/// follows the restored channel.
		/// </summary>
		protected void PopModalState_PP()
		{
			if (StaticHolder0432.Apply(interpretationDataList) > EmbeddedDataReader.ReadInt32(82620))
			{
				GeneralChannelMatcherCtor matcher = new GeneralChannelMatcherCtor();
				matcher.generalData = SingletonHolder0875.Apply(interpretationDataList, StaticHolder0432.Apply(interpretationDataList) - EmbeddedDataReader.ReadInt32(82624));
				KeyValuePair<int, InterpretationDataChannel> channelEntry = SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)).FirstOrDefault(IsThisChannelEntry);
				InterpretationDataChannel interpretationDataChannel1 = SingletonHolder088.Invoke(ref channelEntry);
				channelEntry = SingletonHolder0163.SelectMachine(matcher.generalData).FirstOrDefault(matcher.MatchesChannelTypeDefault);
				InterpretationDataChannel interpretationDataChannel2 = SingletonHolder088.Invoke(ref channelEntry);
				Dispatcher.Apply(interpretationDataChannel1, FeedModeReader.Apply(interpretationDataChannel2));
				ResolverHolder.Apply(interpretationDataChannel1, InstanceHolder10111.Apply(interpretationDataChannel2));
				InstanceHolder945.Apply(interpretationDataChannel1, InstanceHolder1178.Apply(interpretationDataChannel2));
				InstanceHolder354.Apply(interpretationDataChannel1, SingletonHolder068.Apply(interpretationDataChannel2));
				Sentinel27.Apply(interpretationDataChannel1, InstanceHolder0055.Apply(interpretationDataChannel2));
				FrameAssigner.Apply(interpretationDataChannel1, SingletonHolder0202.Apply(interpretationDataChannel2));
				InstanceHolder0502.Invoke(this);
				EnumISOPlane enumIsoPlane = InstanceHolder10111.Apply(interpretationDataChannel1);
				// The plane value is shifted by an offset before the switch. Cases 0, 1 and 3 each
				// make one call, and any other value makes no plane call.
				switch ((int)enumIsoPlane - EmbeddedDataReader.ReadInt32(82628))
				{
					case 0:
						SingletonHolder007.Invoke(this, EmbeddedDataReader.ReadInt32(82632) != 0, EmbeddedDataReader.ReadInt32(82636) != 0);
						break;
					case 1:
						InstanceHolder764.SetFlag(this, EmbeddedDataReader.ReadInt32(82640) != 0);
						break;
					case 3:
						InstanceHolder073.Invoke(this, EmbeddedDataReader.ReadInt32(82644) != 0);
						break;
				}
				if (InstanceHolder0055.Apply(interpretationDataChannel1))
				{
					SerializerHolder.Invoke(this);
				}
				else
				{
					InstanceHolder1039.Reset(this);
				}
				if (SingletonHolder068.Apply(interpretationDataChannel1))
				{
					InstanceHolder0213.Invoke(this);
				}
				else
				{
					SingletonHolder0873.Prepare(this);
				}
				EnumFeedMode feedMode = FeedModeReader.Apply(interpretationDataChannel1);
				// default(EnumFeedMode) is the zero-valued member. A second fixed value leads to
				// another call, and any other mode makes neither call.
				if (feedMode == default(EnumFeedMode))
				{
					MotionEnder.Invoke(this);
				}
				else if ((int)feedMode == EmbeddedDataReader.ReadInt32(82648))
				{
					InstanceHolder575.Invoke(this);
				}
				Registry.Invoke(this);
				InstanceHolder435.Apply(interpretationDataList, matcher.generalData);
			}
		}

		/// <summary>
		/// Adds an entry built from the current context's data for a later pop to read.
		/// </summary>
		protected void PushModalState()
		{
			InstanceHolder0373.Apply(interpretationDataList, InstanceHolder0404.Apply(InstanceHolder0392.GetContext(this)));
		}

		/// <summary>
		/// Always ends by throwing an InterpreterException linked to this function's block.
		/// Interprete catches it and records it on the result. A null _Values gives an exception
		/// with no argument values; otherwise the values are converted first.
		/// </summary>
		protected void SetError(string _LocalizationText, List<object> _Values = null)
		{
			if (StaticHolder0522.Invoke(this))
			{
				StringBuilder stringBuilder = SingletonHolder0032.Apply(Holder04.Apply(StaticHolder0272.Invoke(this)), _LocalizationText);
			}
			if (_Values == null)
			{
				InterpreterException interpreterException = Holder51.Invoke(_LocalizationText, null);
				InstanceHolder562.Apply(interpreterException, Sentinel52.Invoke(this));
				throw interpreterException;
			}
			InterpreterException interpreterException1 = Holder51.Invoke(_LocalizationText, Holder44.Apply(_Values));
			InstanceHolder562.Apply(interpreterException1, Sentinel52.Invoke(this));
			throw interpreterException1;
		}
	}
}
