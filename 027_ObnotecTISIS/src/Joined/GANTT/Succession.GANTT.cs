using System;
using System.Collections.Generic;
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.EventRules;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    // The event selector's names for the machine's allowed succession events and for an event's
    // id and texts (the part library's EnumSuccessionEventConverter).
    public static class SuccessionEventNames
    {
        extension(MachinePtoBase _Machine)
        {
            /// <summary>The event rules of the machine's part (<see cref="MachinePtoBase.EventRules"/>).</summary>
            public EventRulesBase CurrentMachinePart => _Machine.EventRules;
        }

        extension(EventRulesBase _Rules)
        {
            /// <summary>The succession events the machine allows.</summary>
            public List<EnumSuccessionEvent> GetAllowedEnums() => _Rules.GetEventsForMachine();
        }

        extension(EnumSuccessionEvent _Event)
        {
            /// <summary>The event's id (<see cref="EnumSuccessionEventConverter.GetSuccessionEventId"/>).</summary>
            public int ToInt() => EnumSuccessionEventConverter.GetSuccessionEventId(_Event);

            /// <summary>The event's localised name.</summary>
            public string Description() => EnumSuccessionEventConverter.GetSuccessionEventLocalisedName(_Event);

            /// <summary>The event's short name.</summary>
            public string ShortText() => EnumSuccessionEventConverter.GetSuccessionEventShortName(_Event);

            /// <summary>The event's text, as the link converter translates it.</summary>
            public string ToTranslation() => EnumSuccessionEventConverter.GetSuccessionEventLocalisedName(_Event);
        }
    }

    /// <summary>The text a succession link shows for its event.</summary>
    internal static class SuccessionEventHelper
    {
        public static string GetDisplayName(EnumSuccessionEvent _Event)
        {
            return EnumSuccessionEventConverter.GetSuccessionEventLocalisedName(_Event);
        }
    }
}

namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>The text a diagram link carries for the event of its succession link.</summary>
    internal static class LinkTagEventTranslation
    {
        public static string GetModelEquivalent(EnumSuccessionEvent _Event)
        {
            return EnumSuccessionEventConverter.GetSuccessionEventLocalisedName(_Event);
        }
    }
}

namespace Obnotec.TISIS.Settings
{
    internal static partial class Default
    {
        /// <summary>Highest height of the succession event selector's check box panel (user setting).</summary>
        public static int DialogSelectSuccessionEvents_CheckBox_MaxHeight
        {
            get { return Obnotec.TISIS.Properties.Settings.Default.DialogSelectSuccessionEvents_CheckBox_MaxHeight; }
        }
    }
}

namespace Obnotec.TISIS.Properties
{
    internal sealed partial class Settings
    {
        // The default value lives in the program's settings file, which is not shipped.
        [global::System.Configuration.UserScopedSettingAttribute()]
        public int DialogSelectSuccessionEvents_CheckBox_MaxHeight
        {
            get { return ((int)(this["DialogSelectSuccessionEvents_CheckBox_MaxHeight"])); }
            set { this["DialogSelectSuccessionEvents_CheckBox_MaxHeight"] = value; }
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class SuccessionEventLink
    {
        /// <summary>
        /// The link's source in the two shapes its callers compare it with: the succession link the event
        /// link draws (the log playback compares it with the next succession) and the program at the
        /// link's origin node (the node edit compares it with the edited program).
        /// </summary>
        public SuccessionLinkEnd Source => new SuccessionLinkEnd(m_ProgramSuccessionLink, (m_DiagramLink?.Origin as ProgramNodeView)?.Program);
    }
}
