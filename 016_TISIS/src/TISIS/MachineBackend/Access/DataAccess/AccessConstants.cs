using System;

namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    ///     Valeurs utilisées par la lecture des diagnostics.
    /// </summary>
    internal static class Constants
    {
        public const short EW_OK = 0;
        public const short NUMERO_0 = 0;
        public const short BIT_0 = 0;
        public const short BIT_1 = 1;
        public const short BIT_2 = 2;
        public const short BIT_3 = 3;
        public const short BIT_4 = 4;
        public const short BIT_5 = 5;
        public const short BIT_6 = 6;
        public const short BIT_7 = 7;
        public const short BIT_8 = 8;
        public const short BIT_9 = 9;
        public const short BIT_10 = 10;

        /// <summary>Taille d'une valeur et de l'en-tête d'un bloc ODBDGN, et nombre maximum de valeurs lues d'un bloc.</summary>
        public const short CNC_DIAGNOSIS_8T_MIN_COUNT1 = 4;
        /// <summary>Type de lecture accepté (0) ou refusé pour un nombre de valeurs.</summary>
        public const short ODBDGN_REAL = 0;
        public const short ODBDGN_INT = 1;
        /// <summary>Nombre d'entrées lues pour une seule information de diagnostic.</summary>
        public const short CNC_BASE_VALUE1 = 1;
        /// <summary>Dernier axe lu un par un.</summary>
        public const short PMC_T_SIGNAL = 48;
        /// <summary>Nombre d'informations de diagnostic d'un bloc (t1 à t10).</summary>
        public const int CNC_MAXIMUM_DIAGNOSIS_READ_IN_BLOCK = 10;
        /// <summary>Sélection du nombre de diagnostics lu : total, minimum, maximum.</summary>
        public const byte CNC_DIAGNOSIS_TYPE_NO = 0;
        public const byte CNC_DIAGNOSIS_TYPE_MINIMUM = 1;
        public const byte CNC_DIAGNOSIS_TYPE_MAXIMUM = 2;
        /// <summary>Retourné quand le nombre de diagnostics n'a pas pu être lu.</summary>
        public const int CNC_NUMBER_OF_PARAMETERS_INVALID = -1;
    }

    /// <summary>
    ///     Valeurs de la lecture et de l'écriture des variables macro (cnc_rdmacror / cnc_wrmacror).
    /// </summary>
    internal static class CUSTOM_MACRO_VALUES
    {
        /// <summary>Nombre maximum de variables lues ou écrites en un bloc (data1 à data5).</summary>
        public const short mcr_numer = 5;
        /// <summary>Plage acceptée (0) ou refusée.</summary>
        public const short datano_s = 0;
        public const short datano_e = 1;
        /// <summary>Longueur d'un bloc IODBMR : en-tête de 6 octets puis 8 octets par variable.</summary>
        public const short LENGTH1 = 6;
        public const short LENGTH2 = 8;
        public const short length = LENGTH1 + LENGTH2 * mcr_numer;
        public const short VAR1 = 1;
        public const short VAR2 = 2;
        public const short VAR3 = 3;
        public const short VAR4 = 4;
        public const short VAR5 = 5;
        public const int data1 = 0;
        public const int data2 = 1;
        public const int data3 = 2;
        public const int data4 = 3;
        public const int data5 = 4;
        /// <summary>Base des décimales.</summary>
        public const double dec_config = 10;
    }

    internal static class MESSAGE_LOG
    {
        public const string CUSTOM_MACRO_ERROR_READ = "cnc_rdmacror";
        public const string CUSTOM_MACRO_ERROR_WRITE = "cnc_wrmacror";
    }

    /// <summary>
    ///     Valeurs de la lecture des codes G modaux et de l'avance.
    /// </summary>
    internal static class CODE_VALUES
    {
        /// <summary>Type -1 : tous les groupes ; bloc 0 : bloc actif.</summary>
        public const short F = -1;
        public const short DATA = 0;
        public const double CODE_NOT_FOUND = -1;
        public const double CODE_NOT_POSSIBLE = -2;
        /// <summary>Un code lisible a plus d'un caractère : la lettre G puis le numéro.</summary>
        public const int CODE_ERROR = 1;
        public const int NUMBER_BASE = 1;
        public const int FEEDRATE_NOT_READ = -1;
    }

    /// <summary>Codes retour Focas.</summary>
    internal static class EW
    {
        public const short EW_OK = 0;
    }

    /// <summary>Valeur d'une charge non lue.</summary>
    internal static class EC
    {
        public const int NaN = int.MinValue;
    }

    /// <summary>Formats de paramètres lus un par un par pas de 8 à partir de 1024.</summary>
    public enum EnumParameterCncDataFormats : short
    {
        PARAM_FMT_2 = -2
    }

    /// <summary>
    ///     Axes et types de positions lus par pos_* : -1 tous les axes (ou toutes les broches), puis absolue,
    ///     machine, relative, distance restante.
    /// </summary>
    public enum EnumFocasAxisDataType : short
    {
        midifyPosition = -1,
        actualSpindleSpeed = -1,
        absolutePosition = 0,
        machinePosition = 1,
        relatifPosition = 2,
        modifyPosition = 3
    }

    /// <summary>
    ///     Retours Focas propres à la lecture des vitesses broches.
    /// </summary>
    public enum EnumFocasReturnValue : short
    {
        /// <summary>Retour de pos_SpeedAll accepté comme une lecture réussie.</summary>
        WR2RsaxisData = 2
    }
}
