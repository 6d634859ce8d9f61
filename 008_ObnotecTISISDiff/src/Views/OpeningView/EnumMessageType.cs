/*
 * Message kinds for the opening view: none, a machine-type mismatch, a missing program, the same
 * program, or different documents.
 */
using System;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Article;
using Obnotec.DNCLib.Mecanic;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Services;
namespace Obnotec.TISISDiff.Views.OpeningView
{
    #region Enum

    public enum EnumMessageType : int
    {
        NoMessage = 0,
        DifferentMachineType = 1,
        MissingProgram = 2,
        SameProgram = 3,
        DifferentDocument = 4,

    }

    #endregion
}
