/*
 * Looks up a chain of paired parameters and one extra parameter in AssistantParameterList, sets
 * each from an integer read through ResourceReader by key, and passes the rest to Detach. The
 * first pair and the extra parameter are set unconditionally. Each later level pair is set only
 * when GetFlag reports either entry of the pair before it, and each detail pair only when GetFlag
 * reports both entries of its level pair. Keys advance in steps of 4, so all reads fall in one run
 * from 30484 to 30892.
 */
using System;
using System.Linq;
using Obnotec.TISIS.MachineBackend;
using Singletons;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G936_WaveChipsBreakerAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Relies on AssistantParameterList already holding the parameters; every lookup below
        /// takes the first parameter matching its check and yields null when nothing matches.
        /// </summary>
        protected void DisplayParameters()
        {
            ParameterChecks checks = ParameterChecks.Instance;

            // Each row is a pair; a row is shown only while the row before it has an active entry.
            Func<AssistantParameter, bool>[,] levelChecks =
            {
                { checks.CheckFlag02, checks.CheckFlag03 },
                { checks.CheckFlag04, checks.CheckFlag05 },
                { checks.CheckFlag06, checks.CheckFlag07 },
                { checks.CheckFlag08, checks.CheckFlag09 },
                { checks.CheckFlag10, checks.CheckFlag11 },
                { checks.CheckFlag12, checks.CheckFlag13 },
                { checks.CheckFlag14, checks.CheckFlag15 },
                { checks.CheckFlag16, checks.CheckFlag17 },
                { checks.CheckFlag18, checks.CheckFlag19 },
                { checks.CheckFlag20, checks.CheckFlag21 },
                { checks.CheckFlag22, checks.CheckFlag23 },
                { checks.CheckFlag24, checks.CheckFlag25 },
                { checks.CheckFlag26, checks.CheckFlag27 },
                { checks.CheckFlag28, checks.CheckFlag29 },
                { checks.CheckFlag30, checks.CheckFlag31 },
                { checks.CheckFlag32, checks.CheckFlag33 },
                { checks.CheckFlag34, checks.CheckFlag35 },
                { checks.CheckFlag36, checks.CheckFlag37 },
                { checks.CheckCode134187, checks.CheckCode134192 },
                { checks.CheckCode134197, checks.CheckCode134202 },
                { checks.CheckCode134207, checks.CheckCode134212 },
                { checks.CheckCode134217, checks.CheckCode134222 },
                { checks.CheckCode134227, checks.CheckCode134232 },
                { checks.CheckCode134237, checks.CheckCode134242 },
                { checks.CheckCode70159, checks.CheckCode134247 },
                { checks.CheckCode134252, checks.CheckCode134257 }
            };

            // Detail pair n belongs to row n + 1 and is shown only when both entries of that row are active.
            Func<AssistantParameter, bool>[,] detailChecks =
            {
                { checks.CheckCode134281, checks.CheckCode134556 },
                { checks.CheckCode134292, checks.CheckCode134569 },
                { checks.CheckCode134303, checks.CheckCode134582 },
                { checks.CheckCode134314, checks.CheckCode134595 },
                { checks.CheckCode134325, checks.CheckCode134608 },
                { checks.CheckCode134336, checks.CheckCode134621 },
                { checks.CheckCode134347, checks.CheckCode134634 },
                { checks.CheckCode134358, checks.CheckCode134647 },
                { checks.CheckCode134369, checks.CheckCode134660 },
                { checks.CheckCode134380, checks.CheckCode134673 },
                { checks.CheckCode134391, checks.CheckCode134686 },
                { checks.CheckCode134402, checks.CheckCode134699 },
                { checks.CheckCode134413, checks.CheckCode134712 },
                { checks.CheckCode134424, checks.CheckCode134725 },
                { checks.CheckCode134435, checks.CheckCode134738 },
                { checks.CheckCode134446, checks.CheckCode134751 },
                { checks.CheckCode134457, checks.CheckCode134764 },
                { checks.CheckCode134468, checks.CheckCode134777 },
                { checks.CheckCode134479, checks.CheckCode134790 },
                { checks.CheckCode134490, checks.CheckCode134803 },
                { checks.CheckCode134501, checks.CheckCode134816 },
                { checks.CheckCode134512, checks.CheckCode134829 },
                { checks.CheckCode134523, checks.CheckCode134842 },
                { checks.CheckCode134534, checks.CheckCode134855 },
                { checks.CheckCode134545, checks.CheckCode134868 }
            };

            // levelChecks has 26 rows, and levels keeps the same row and column layout, so index i
            // names the same pair in both arrays.
            int levelCount = levelChecks.GetLength(0);
            AssistantParameter[,] levels = new AssistantParameter[levelCount, 2];
            for (int i = 0; i < levelCount; i++)
            {
                levels[i, 0] = this.AssistantParameterList.FirstOrDefault(levelChecks[i, 0]);
                levels[i, 1] = this.AssistantParameterList.FirstOrDefault(levelChecks[i, 1]);
            }

            // The extra parameter belongs to neither table but is set together with the first row,
            // from the key that follows that row's two keys.
            AssistantParameter extra = this.AssistantParameterList.FirstOrDefault(checks.CheckCode134262);

            // detailChecks has one row fewer than levelChecks (25 against 26), so levels[i + 1] in
            // the last loop stays in range.
            int detailCount = detailChecks.GetLength(0);
            AssistantParameter[,] details = new AssistantParameter[detailCount, 2];
            for (int i = 0; i < detailCount; i++)
            {
                details[i, 0] = this.AssistantParameterList.FirstOrDefault(detailChecks[i, 0]);
            }
            for (int i = 0; i < detailCount; i++)
            {
                details[i, 1] = this.AssistantParameterList.FirstOrDefault(detailChecks[i, 1]);
            }

            // A parameter that was not found counts as not flagged, so a missing entry is treated
            // as inactive for the rows that depend on it.
            Func<AssistantParameter, bool> isFlagged = parameter => parameter != null && SingletonHolder02015.GetFlag(parameter);

            // The first row has no predecessor, so it is set without a condition; any nonzero
            // stored value counts as on.
            Sentinel1363.SetFlag(levels[0, 0], ResourceReader.ReadInt32(30484) != 0);
            Sentinel1363.SetFlag(levels[0, 1], ResourceReader.ReadInt32(30488) != 0);
            Sentinel1363.SetFlag(extra, ResourceReader.ReadInt32(30492) != 0);

            // Runs upward, so row i - 1 has already gone through SetFlag or Detach before row i is
            // tested.
            for (int i = 1; i < levelCount; i++)
            {
                if (isFlagged(levels[i - 1, 0]) || isFlagged(levels[i - 1, 1]))
                {
                    // Rows from 1 upward read consecutive key pairs: i = 1 gives 30496 and 30500,
                    // i = 2 gives 30504 and 30508, ending at 30688 and 30692 for i = 25.
                    int key = 30496 + 8 * (i - 1);
                    Sentinel1363.SetFlag(levels[i, 0], ResourceReader.ReadInt32(key) != 0);
                    Sentinel1363.SetFlag(levels[i, 1], ResourceReader.ReadInt32(key + 4) != 0);
                }
                else
                {
                    SingletonHolder04920.Detach(this, levels[i, 0]);
                    SingletonHolder04920.Detach(this, levels[i, 1]);
                }
            }

            // Runs after the level loop, so both entries of row i + 1 already have their final
            // state when tested.
            for (int i = 0; i < detailCount; i++)
            {
                if (isFlagged(levels[i + 1, 0]) && isFlagged(levels[i + 1, 1]))
                {
                    // Detail keys continue right after the last level key: i = 0 gives 30696 and
                    // 30700, and i = 24 gives 30888 and 30892.
                    int key = 30696 + 8 * i;
                    Sentinel1363.SetFlag(details[i, 0], ResourceReader.ReadInt32(key) != 0);
                    Sentinel1363.SetFlag(details[i, 1], ResourceReader.ReadInt32(key + 4) != 0);
                }
                else
                {
                    // A detail pair is dropped when either entry of its row is off, even though
                    // that row itself may still be shown because its predecessor had one active
                    // entry.
                    SingletonHolder04920.Detach(this, details[i, 0]);
                    SingletonHolder04920.Detach(this, details[i, 1]);
                }
            }
        }
    }
}
