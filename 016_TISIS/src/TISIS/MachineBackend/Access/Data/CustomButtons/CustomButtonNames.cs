using System.Collections.Generic;
using System.Xml.Serialization;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.Data.CustomButtons
{
    /// <summary>
    ///     Noms sous lesquels CustomButtonData lit les variables et l'état d'un bouton.
    /// </summary>
    public partial class CustomButton
    {
        [XmlIgnore]
        public EnumMachineButtonStatus MappedStatus { get => this.Status; set => this.Status = value; }
        /// <summary>Bouton présent sur la machine.</summary>
        [XmlIgnore]
        public bool Present { get => this.IsActive; set => this.IsActive = value; }
        [XmlIgnore]
        public CncVariable MappedPressedCncAddress { get => this.IsPresent; set => this.IsPresent = value; }
        [XmlIgnore]
        public CncVariable MappedIndexAddress { get => this.ButtonQuickFlash; set => this.ButtonQuickFlash = value; }
        [XmlIgnore]
        public CncVariable MappedLabelAddress { get => this.ButtonSlowFlash; set => this.ButtonSlowFlash = value; }
        [XmlIgnore]
        public CncVariable MappedImageAddress { get => this.ButtonLightOn; set => this.ButtonLightOn = value; }
        [XmlIgnore]
        public CncVariable MappedLampCncAddress { get => this.ButtonPressed; set => this.ButtonPressed = value; }

        /// <summary>Macros des cinq points du bouton.</summary>
        public string MacroPoint_Bouton1 { get; set; }
        public string MacroPoint_Bouton2 { get; set; }
        public string MacroPoint_Bouton3 { get; set; }
        public string MacroPoint_Bouton4 { get; set; }
        public string MacroPoint_Bouton5 { get; set; }
    }

    /// <summary>
    ///     Boutons personnalisés lus dans CustomButton\CustomButtonInformation.xml, et table des macros chargées.
    /// </summary>
    public static class CustomButtonFactory
    {
        /// <summary>Nombre de boutons d'une page.</summary>
        public const int BUTTON_PER_PAGE = 10;

        public static CustomButtonMacroTable InstanceTable { get; } = new CustomButtonMacroTable();

        public static bool TryPullCustomButton(out List<CustomButton> _CustomButtons)
            => XMLSerializable.CustomButtonConfiguration.GetCustomButtonConfiguration(out _CustomButtons);
    }

    /// <summary>
    ///     Macros des boutons chargées.
    /// </summary>
    public class CustomButtonMacroTable
    {
        private readonly List<string> mMacros = new List<string>();

        public IReadOnlyList<string> Macros => this.mMacros;

        public void PullCustomButton(string _Macro)
        {
            if (!this.mMacros.Contains(_Macro))
            {
                this.mMacros.Add(_Macro);
            }
        }
    }
}
