/*
 * Plain data for input modes: a Mode carries its type, a description and its keyboard shortcuts,
 * and each Shortcut ties a WPF Key to optional press and release actions and a settings property
 * name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace ISOTracer.Data.Modes
{
    public class Mode
    {       
        #region Properties

        public EnumModeType ModeType { get; set; }
        public string Description { get; set; }
        public List<Shortcut> ShortCuts { get; set; }

        #endregion

        #region Constructors

        public Mode()
        {
            // Starts empty, so callers can add shortcuts at once.
            ShortCuts = new List<Shortcut>();
        }

        #endregion
    }

    public class Shortcut
    {
        #region Properties

        public Key Key { get; set; }
        public string Description { get; set; }
        public Action DownAction { get; set; }
        public Action UpAction { get; set; }
        public string SettingsPropertyName { get; set; }

        #endregion
    }
}
