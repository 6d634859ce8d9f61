/*
 * Turns a function code into a new move function placed on a given plan. The code is matched
 * case-insensitively against the Functions list and then switched on: G0 and G1 yield linear
 * moves, G2 a clockwise arc and G3 a counterclockwise arc. Every failure path returns null instead
 * of throwing. Dynamic settings are cached in a static field that is loaded on first use.
 */
using ISOTracer.Data.Settings;
using ISOTracer.Data.System;
using ISOTracer.Functions.Movement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace ISOTracer.Functions
{
    internal static class FunctionBuilder
    {
        #region ATTRIBUTS
        private static DynamicSettings s_Settings;
        #endregion

        #region METHODES
        /// <summary>
        /// Caches DynamicSettings from the settings manager. The as cast leaves s_Settings null if
        /// that entry is another type, so CreateFunction tries again on its next call.
        /// </summary>
        public static void LoadSettings()
        {
            s_Settings = SettingsManager.Instance[typeof(DynamicSettings)] as DynamicSettings;
        }

        /// <summary>
        /// Creation d'une fonction en fonction des parametres recuperees
        /// </summary>
        /// <param name="_Function"> code numérique de la fonction</param>
        /// <param name="_Plan"> plan de la fonction</param>
        /// <returns> une nouvelle fonction </returns>
        public static FunctionBase CreateFunction(string _Function, EnumPlan _Plan)
        {
            if (s_Settings == null)
            {
                LoadSettings();
            }

            if (string.IsNullOrEmpty(_Function))
            {
                return null;
            }
            // A code must be in Functions to get past here. A code added to that list without a
            // matching case below still reaches default and returns null.
            if (!Functions.Contains(_Function.ToUpper()))
            {
                return null;
            }

            //---------------------
            // CREATION FONCTION
            //---------------------
            try
            {
                switch (_Function.ToUpper())
                {
                    case "G0":
                        LinearMoveFunction linearMoveFunctionG0 = new LinearMoveFunction("G0", 0) 
                        { 
                            Plan = _Plan 
                        };
                        return linearMoveFunctionG0;

                    case "G1":
                        // The Parameters collection initializer calls Add on the list the object
                        // already holds rather than replacing it, so the feed parameter F (default
                        // 0.05) is appended. G0 gets no feed.
                        LinearMoveFunction linearMoveFunctionG1 = new LinearMoveFunction("G1", 1)
                        {
                            Plan = _Plan,
                            Parameters =
                            {
                                new Parameter() { Code = "F", Name = "Feed", Value = 0.05 }
                            }
                        };
                        return linearMoveFunctionG1;

                    case "G2":
                        CircularMoveFunction circularMoveFunctionG2 = new CircularMoveFunction("G2", 2)
                        {
                            Counterclockwise = SweepDirection.Clockwise ,
                            Plan = _Plan,
                            Parameters =
                            {
                                new Parameter() { Code = "F", Name = "Feed", Value = 0.05 }
                            }
                        };
                        return circularMoveFunctionG2;

                    case "G3":
                        CircularMoveFunction circularMoveFunctionG3 = new CircularMoveFunction("G3", 3)
                        {
                            Counterclockwise = SweepDirection.Counterclockwise,
                            Plan = _Plan,
                            Parameters =
                            {
                                new Parameter() { Code = "F", Name = "Feed", Value = 0.05 }
                            }
                        };
                        return circularMoveFunctionG3;

                    default:
                        break;
                }
            }
            catch (Exception _Ex)
            {
                return null;
            }

            return null;
        }
        #endregion

        #region ATTRIBUTS
        /// <summary>
        /// Accepted codes, in upper case. CreateFunction compares against _Function.ToUpper(), so
        /// "g2" is accepted as G2.
        /// </summary>
        public static List<string> Functions = new List<string>() { "G0", "G1", "G2", "G3"};
        #endregion
    }
}
