// What the G933 threading cycle assistant reads to show its tool form: whether the R0 parameter (thread
// side) is programmed and its value (Obnotec.ISIS.Service.Environment), a comparison of two codes
// (Toolkit.IsEqual), and the ISO format the editor writes (EditorInstance.CurrentISOFormat: the edition
// settings' IsoFormatAdvanced, advanced or classic).
using System;
using ISOTextEditor.Settings;
using Obnotec.TISIS.ISOAssistant;

namespace Obnotec.ISIS.Service
{
    /// <summary>The assistants' reading of their programmed parameters.</summary>
    public sealed class Environment
    {
        private static readonly Environment s_Instance = new Environment();

        private Environment()
        {
        }

        public static Environment Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The R0 parameter is programmed (external or internal thread).</summary>
        public bool IsExtrenalOrInternal(AssistantParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue && !string.IsNullOrEmpty(_Parameter.GetValue());
        }

        /// <summary>The programmed value of the R0 parameter (its thread side code); null when none.</summary>
        public string GetValueType_R0(AssistantParameter _Parameter)
        {
            return _Parameter != null ? _Parameter.GetValue() : null;
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>The ISO formats the program editor writes.</summary>
    internal enum ProgramEditorID
    {
        ClassicTypo,
        Advanced,
    }

    /// <summary>The program editor in use: the ISO format of the edition settings.</summary>
    internal static class EditorInstance
    {
        internal static ProgramEditorID CurrentISOFormat
        {
            get
            {
                MainViewModel lMainViewModel = Obnotec.TISIS.Views.Pilot.SDFView.ApplicationViewManager.MainViewModel;
                TextEditorSettings lSettings = lMainViewModel != null && lMainViewModel.CalculationLoadingViewModel.Settings != null
                    ? lMainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings
                    : null;
                return lSettings != null && lSettings.IsoFormatAdvanced ? ProgramEditorID.Advanced : ProgramEditorID.ClassicTypo;
            }
        }
    }

    internal static class Toolkit
    {
        /// <summary>The two codes are the same (ordinal).</summary>
        internal static bool IsEqual(string _First, string _Second)
        {
            return string.Equals(_First, _Second, StringComparison.Ordinal);
        }
    }
}
