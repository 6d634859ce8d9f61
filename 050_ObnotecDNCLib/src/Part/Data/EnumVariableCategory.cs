using System;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Gives hints about the usage of this variable.
    /// </summary>
    public enum EnumVariableCategory
    {
        /// <summary>
        /// Members carry implicit values starting at zero, so inserting or reordering them changes
        /// the numbers of the ones after.
        /// </summary>
        ElementMachine,
        Part,
        Cut,
        Dwell,
        MachineBehavior,
        InitialSpinleSpeed,
        EndWhilePosition,
        ChangeBar,
        IntergratedBarLoader,
        User,
        UserVariable,
        UserConstants, UserVariables, USER_VARIABLE, Integer,
        /// <summary>The macro (system) variables of an imported part: the user constants range.</summary>
        System = UserConstants,
        // The category the home view's general properties page shows: the variables of the program.
        Program = 15
    }

    /// <summary>
    /// Maps each variable category to its localised display text.
    /// </summary>
    public static partial class EnumVariableCategoryConverter
    {
        /// <summary>
        /// Gets a friendly name for a variable category
        /// </summary>
        /// <param name="_Category">Category from which to get a friendly name</param>
        /// <returns>The friendly name of the input category</returns>
        public static String GetCategoryLocalisedName(EnumVariableCategory _Category)
        {
            // Any value outside the declared members returns null, so callers must handle a
            // missing name.
            switch (_Category)
            {
                case EnumVariableCategory.ElementMachine:
                    return LibPartDataResources.SuccessionElementMachine;
                case EnumVariableCategory.Part:
                    return LibPartDataResources.SuccessionPart;
                case EnumVariableCategory.Cut:
                    return LibPartDataResources.SuccessionCut;
                case EnumVariableCategory.Dwell:
                    return LibPartDataResources.SuccessionDwell;
                case EnumVariableCategory.MachineBehavior:
                    return LibPartDataResources.SuccessionMachineBehavior;
                case EnumVariableCategory.InitialSpinleSpeed:
                    return LibPartDataResources.SuccessionInitialSpindleSpeed;
                case EnumVariableCategory.EndWhilePosition:
                    // These three categories use resource names without the Succession prefix.
                    return LibPartDataResources.EndWhilePosition;
                case EnumVariableCategory.ChangeBar:
                    return LibPartDataResources.ChangeBar;
                case EnumVariableCategory.IntergratedBarLoader:
                    return LibPartDataResources.IntegratedBarLoader;
                case EnumVariableCategory.User:
                    return LibPartDataResources.SuccessionUser;
                case EnumVariableCategory.UserVariable:
                    return LibPartDataResources.SuccessionUserVariable;
                default:
                    return null;
            }
        }
    }


}
