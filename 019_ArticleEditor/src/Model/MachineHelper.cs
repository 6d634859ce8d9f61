/*
 * Answers questions about a machine found in the database's machine container by EnumMachineType,
 * taking the first machine whose type matches. Channel numbers and presetter formulas are cached
 * per type in static dictionaries shared by all callers, so after a successful lookup the
 * container is not read again for them. Position and presetter checks query the container on every
 * call.
 */
using Localization.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common.Converters;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;

namespace ArticleEditor.Model
{
	public class MachineHelper
	{
		/// <summary>
		/// Filled only on a successful lookup and never cleared.
		/// </summary>
		private static IDictionary<EnumMachineType, Int32> s_LowestChannelNumber = new Dictionary<EnumMachineType, Int32>();
		private static IDictionary<EnumMachineType, IList<PresetterFormula>> s_PresetterFormulas = new Dictionary<EnumMachineType, IList<PresetterFormula>>();

		public MachineHelper()
		{

		}

        /// <summary>
        /// On a first call, reads and parses the machine's lowest-channel parameter, e.g. "3"
        /// becomes 3 and is returned from the cache afterwards. If no machine matches, nothing is
        /// cached and the final indexer throws KeyNotFoundException.
        /// </summary>
        public static int GetChannelNumber(EnumMachineType _MachineType)
        {
            if (!s_LowestChannelNumber.ContainsKey(_MachineType))
            {
                MachineBase machine = DatabaseManager.MachineContainer.Machines
                    .FirstOrDefault(e => e.DncLibMachineType == _MachineType) as MachineBase;

                if (machine != null)
                {
                    // A non-numeric value makes int.Parse throw FormatException, so the type stays
                    // uncached.
                    int lowestChannel = int.Parse(machine.MachineParameters.FirstOrDefault(e => e.Key == StringHelper.MachineSetup_LowestChannelNumber).Value);
                    s_LowestChannelNumber.Add(_MachineType, lowestChannel);
                }
            }

            return s_LowestChannelNumber[_MachineType];
        }

        /// <summary>
        /// Returns false when no machine matches, because the null-conditional then yields null, or
        /// when none of its positions has the number.
        /// </summary>
        public static bool PositionExists(EnumMachineType _MachineType, int _PositionNumber)
        {

            MachineBase machine = DatabaseManager.MachineContainer.Machines
                .FirstOrDefault(e => e.DncLibMachineType == _MachineType) as MachineBase;

            return machine?.Positions.FirstOrDefault(e => e.Number == _PositionNumber) != null;
        }

        public static bool HasPresetter(EnumMachineType _MachineType)
        {

            MachineBase machine = DatabaseManager.MachineContainer.Machines
                .FirstOrDefault(e => e.DncLibMachineType == _MachineType) as MachineBase;

            return machine != null && machine.HasPresetter();
        }

        /// <summary>
        /// Follows the same caching as GetChannelNumber: an unmatched type throws
        /// KeyNotFoundException. Otherwise it keeps whatever the machine's PresetterFormulas
        /// property returned on the first call.
        /// </summary>
        public static IList<PresetterFormula> GetPresetterFormulas(EnumMachineType _MachineType)
        {
            if (!s_PresetterFormulas.ContainsKey(_MachineType))
            {
                MachineBase machine = DatabaseManager.MachineContainer.Machines
                    .FirstOrDefault(e => e.DncLibMachineType == _MachineType) as MachineBase;

                if (machine != null)
                {
                    s_PresetterFormulas.Add(_MachineType, machine.PresetterFormulas);
                }
            }

            return s_PresetterFormulas[_MachineType];
        }

        /// <summary>
        /// Prefix of the location reference names, ahead of the location's number. Its value is not
        /// in the source: the read throws NotSupportedException.
        /// </summary>
        public static string GetReferenceNamePrefix()
        {
            throw new NotSupportedException("The prefix of the location reference names is not available.");
        }
	}
}
