using System;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISISDiff
{
    // Enumeration members this program names that the declaring parts (050 DNC library,
    // 002 machine enums, 060 licence enums, 067 machine database) declare under other names:
    // each stands for the declared member. Members of another product line, which no declared
    // member stands for, throw when read.
    internal static class EnumMachineTypeJoins
    {
        extension(EnumMachineType)
        {
            /// <summary>The type given to a file that does not exist or cannot be read (UNKNOWN).</summary>
            public static EnumMachineType U => EnumMachineType.UNKNOWN;

            public static EnumMachineType Unknown => EnumMachineType.UNKNOWN;
        }
    }

    internal static class EnumMachineSubtypeJoins
    {
        extension(EnumMachineSubtype)
        {
            /// <summary>The subtype of a file that names none (None).</summary>
            public static EnumMachineSubtype Unknown => EnumMachineSubtype.None;

            /// <summary>A generic lathe for an empty part: no subtype of this product line stands for it.</summary>
            public static EnumMachineSubtype MachineLathe => throw EnumJoins.NotDeclared("EnumMachineSubtype", "MachineLathe");
        }
    }

    internal static class EnumTemplateTypeJoins
    {
        extension(EnumTemplateType)
        {
            /// <summary>A template installed with the program (Obnotec's).</summary>
            public static EnumTemplateType TEMPLATE => EnumTemplateType.Obnotec;

            /// <summary>A program of the user's template folder (User).</summary>
            public static EnumTemplateType PROGRAM => EnumTemplateType.User;
        }
    }

    internal static class EnumUnitJoins
    {
        extension(EnumUnit)
        {
            public static EnumUnit metric => EnumUnit.MM;
        }
    }

    internal static class EnumVariableCategoryJoins
    {
        extension(EnumVariableCategory)
        {
            /// <summary>
            /// Placeholders whose value a dialog asks from the user: none of the declared
            /// categories (User and UserVariable are the user's own variables) stands for them.
            /// </summary>
            public static EnumVariableCategory DialogUserInput => throw EnumJoins.NotDeclared("EnumVariableCategory", "DialogUserInput");
        }
    }

    internal static class EnumTypeParametersJoins
    {
        extension(Obnotec.TISISDiff.Parameters.EnumTypeParameters)
        {
            /// <summary>The pair of documents to compare, as App adds it (Compare).</summary>
            public static Obnotec.TISISDiff.Parameters.EnumTypeParameters InPutDocument => Obnotec.TISISDiff.Parameters.EnumTypeParameters.Compare;
        }
    }

    internal static class EnumMachineTemplatesJoins
    {
        extension(EnumMachineTemplates)
        {
            /// <summary>No template filter: InitMachineContainer then loads every machine (Unknown).</summary>
            public static EnumMachineTemplates _All => EnumMachineTemplates.Unknown;
        }
    }

    internal static class EnumPostProcessorJoins
    {
        extension(EnumPostProcessor)
        {
            /// <summary>The post processor InitMachineContainer takes when none is given (PtoOutput).</summary>
            public static EnumPostProcessor Default => EnumPostProcessor.PtoOutput;
        }
    }

    internal static class EnumProductKeyOptionsJoins
    {
        extension(EnumProductKeyOptions)
        {
            /// <summary>A key bound to the company's domain rather than to the computer (Corporate).</summary>
            public static EnumProductKeyOptions Restrition_MAC_Address => EnumProductKeyOptions.Corporate;

            /// <summary>The 30-day evaluation (Evaluation).</summary>
            public static EnumProductKeyOptions Restrition_Time_Evaluation_Mode => EnumProductKeyOptions.Evaluation;

            /// <summary>
            /// Keys of a custom application, which need no activation: no declared option stands
            /// for it, so it throws rather than let any key skip the activation.
            /// </summary>
            public static EnumProductKeyOptions CustomApplication => throw EnumJoins.NotDeclared("EnumProductKeyOptions", "CustomApplication");
        }
    }

    internal static class EnumJoins
    {
        public static NotSupportedException NotDeclared(string _Enum, string _Member)
        {
            return new NotSupportedException(_Enum + " declares no member " + _Member + ".");
        }
    }
}
