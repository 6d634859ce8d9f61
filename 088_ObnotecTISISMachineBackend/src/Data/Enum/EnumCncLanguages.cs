using System;

namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Enumération des langues disponibles pour le CN Fanuc
    /// </summary>
    [Flags]
    public enum EnumCncLanguages //Memo: Ne pas mettre [DescriptionAttribute] qui ne sont pas des valeurs de type string mais des valeurs dans un fichier de resources
    {
        /// <summary>
        /// Langue anglaise
        /// </summary>
        English,

        /// <summary>
        /// Langue japonaise
        /// </summary>
        Japanese,

        /// <summary>
        /// Langue allemande
        /// </summary>
        German,

        /// <summary>
        /// Langue française
        /// </summary>
        French,

        /// <summary>
        /// Langue chinoise
        /// </summary>
        Chinese,

        /// <summary>
        /// Langue italienne
        /// </summary>
        Italian,

        /// <summary>
        /// Langue coréenne
        /// </summary>
        Korean,

        /// <summary>
        /// Langue espagnole
        /// </summary>
        Spanish,

        /// <summary>
        /// Langue néerlandaise
        /// </summary>
        Dutch,

        /// <summary>
        /// Langue danoise
        /// </summary>
        Danish,

        /// <summary>
        /// Langue portugaise
        /// </summary>
        Portuguese,

        /// <summary>
        /// Langue polonaise
        /// </summary>
        Polish,

        /// <summary>
        /// Langue hongroise
        /// </summary>
        Hungarian,

        /// <summary>
        /// Langue suédoise
        /// </summary>
        Swedish,

        /// <summary>
        /// Langue tchèque
        /// </summary>
        Czech,

        /// <summary>
        /// Langue chinoise simplifiée
        /// </summary>
        SimplifiedChinese,

        /// <summary>
        /// Langue russe
        /// </summary>
        Russian,

        /// <summary>
        /// Langue turque
        /// </summary>
        Turkish,

        /// <summary>
        /// Langue bulgare
        /// </summary>
        Bulgarian,

        /// <summary>
        /// Langue roumaine
        /// </summary>
        Romanian,

        /// <summary>
        /// Langue slovaque
        /// </summary>
        Slovak,

        /// <summary>
        /// Langue finnoise
        /// </summary>
        Finnish
    }
}
