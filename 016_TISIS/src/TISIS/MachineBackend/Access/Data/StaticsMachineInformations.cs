using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.Data
{
  /// <summary>
  /// Réunit les données statiques de la machines
  /// </summary>
  public class StaticsMachineInformations : INotifyPropertyChanged
  {
    #region Private Fields

    private int headstockPath;
    private int headstockAxisInPath;
    private double maxWearValues;
    private int maxSensors;
    private int maxHighFrequencySpindles;
    private bool threadWhirlerPresent;
    private int maxCoolantEv;
    private bool coolantPreheatPresent;
    private bool ecoModeLampPresent;
    private bool clampChangeManagement;
    private bool guideBushControlManagement;
    private bool backSpindleClampControlManagement;
    private bool valvesFrom120340BarShareWith1560Bar;
    private bool fluidManagerPresent;
    private int igusParkerRecuperatorPathNumber;
    private int igusParkerRecuperatorAxisNumberInPath;
    private bool clearToolOffset;
    private bool longPartEjectorPresent;
    private bool spindleCoolingSystemManagement;
    private bool partRecuperatorSystemManagement;
    private string analogSpindleName;
    private string machineName;
    /// <summary>
    /// The lists start empty, so a reader gets an empty list rather than null while the
    /// configuration has not been filled. Their setters accept any reference, including null.
    /// </summary>
    private List<EnumSelectedGuideBush> selectedGuideBushList = new List<EnumSelectedGuideBush>();
    private List<EnumSelectedClamp> selectedBackSpindleClampList = new List<EnumSelectedClamp>();
    private List<EnumSelectedRecoveryBuckets> selectedRecoveryBucketsList = new List<EnumSelectedRecoveryBuckets>();
    private List<SpindleStaticInfos> spindleInfos = new List<SpindleStaticInfos>();
    private List<EnumOffsetsType> availableOffsetTypeList = new List<EnumOffsetsType>();
    private List<ExternalAxisInfos> externalAxis = new List<ExternalAxisInfos>();

    #endregion

    /// <summary>
    /// This parameterless constructor leaves every number at zero, every flag false and every name
    /// null until the configuration is assigned.
    /// </summary>
    public StaticsMachineInformations()
    { }

    #region Public property

    /// <summary>
    /// Nom de la machine
    /// </summary>
    public string MachineName
    {
      get
      {
        return this.machineName;
      }
      // Only MachineName raises PropertyChanged. The other properties change silently, so bindings
      // on them do not see later assignments.
      set
      {
        this.machineName = value;
        this.OnPropertyChanged(nameof(this.MachineName));
      }
    }

    /// <summary>
    /// Nombre de Broche
    /// </summary>
    public int HeadstockPath
    {
      get
      {
        return this.headstockPath;
      }
      // No range check is made here. Zero is also the unset default, so it cannot be told apart
      // from a real value.
      set
      {
        this.headstockPath = value;
      }
    }

    /// <summary>
    /// Nombre d'axes
    /// </summary>
    public int HeadstockAxisInPath
    {
      get
      {
        return this.headstockAxisInPath;
      }

      set
      {
        this.headstockAxisInPath = value;
      }
    }

    /// <summary>
    /// Valeur max d'usure d'outils
    /// </summary>
    public double MaxWearValues
    {
      get
      {
        return this.maxWearValues;
      }
      set
      {
        this.maxWearValues = value;
      }
    }

    /// <summary>
    /// Nombre max de capteurs
    /// </summary>
    public int MaxSensors
    {
      get
      {
        return this.maxSensors;
      }
      set
      {
        this.maxSensors = value;
      }
    }

    /// <summary>
    /// Nombre max de broches haute fréquence
    /// </summary>
    public int MaxHighFrequencySpindles
    {
      get
      {
        return this.maxHighFrequencySpindles;
      }
      set
      {
        this.maxHighFrequencySpindles = value;
      }
    }

    /// <summary>
    /// Présence d'un thread whirler
    /// </summary>
    public bool ThreadWhirlerPresent
    {
      get
      {
        return this.threadWhirlerPresent;
      }
      set
      {
        this.threadWhirlerPresent = value;
      }
    }

    /// <summary>
    /// Nombre max de sorties pilotant l'électrovanne du coolant
    /// </summary>
    public int MaxCoolantEv
    {
      get
      {
        return this.maxCoolantEv;
      }
      set
      {
        this.maxCoolantEv = value;
      }
    }

    /// <summary>
    /// Présence du préchauffage du Coolant
    /// </summary>
    public bool CoolantPreheatPresent
    {
      get
      {
        return this.coolantPreheatPresent;
      }
      set
      {
        this.coolantPreheatPresent = value;
      }
    }

    /// <summary>
    /// Présence du voyant du mode eco
    /// </summary>
    public bool EcoModeLampPresent
    {
      get
      {
        return this.ecoModeLampPresent;
      }
      set
      {
        this.ecoModeLampPresent = value;
      }
    }

    /// <summary>
    /// Présence d'une gestion de changement de pince
    /// </summary>
    public bool ClampChangeManagement
    {
      get
      {
        return this.clampChangeManagement;
      }
      set
      {
        this.clampChangeManagement = value;
      }
    }

    /// <summary>
    /// Présence d'une gestion de Guide broches
    /// </summary>
    public bool GuideBushControlManagement
    {
      get
      {
        return this.guideBushControlManagement;
      }
      set
      {
        this.guideBushControlManagement = value;
      }
    }

    /// <summary>
    /// Guide broches disponibles
    /// </summary>
    public List<EnumSelectedGuideBush> SelectedGuideBushList
    {
      // The getter hands out the stored list itself, so callers that add or remove items change
      // this configuration directly. No notification is raised.
      get
      {
        return this.selectedGuideBushList;
      }
      set
      {
        this.selectedGuideBushList = value;
      }
    }

    /// <summary>
    /// Présence d'une gestion des pinces de contre broche
    /// </summary>
    public bool BackSpindleClampControlManagement
    {
      get
      {
        return this.backSpindleClampControlManagement;
      }
      set
      {
        this.backSpindleClampControlManagement = value;
      }
    }

    /// <summary>
    /// Pinces de contre broche disponibles
    /// </summary>
    public List<EnumSelectedClamp> SelectedBackSpindleClampList
    {
      // This list is returned by reference, like the others. Its content is kept separate from
      // BackSpindleClampControlManagement, and nothing here keeps the two consistent.
      get
      {
        return this.selectedBackSpindleClampList;
      }
      set
      {
        this.selectedBackSpindleClampList = value;
      }
    }

    /// <summary>
    /// Les valves 0-120 bar et 140-340 bar partagent leurs EV
    /// </summary>
    public bool ValvesFrom120340BarShareWith1560Bar
    {
      get
      {
        return this.valvesFrom120340BarShareWith1560Bar;
      }
      set
      {
        this.valvesFrom120340BarShareWith1560Bar = value;
      }
    }

    /// <summary>
    /// Un gestionnaire de fluide est présent
    /// </summary>
    public bool FluidManagerPresent
    {
      get
      {
        return this.fluidManagerPresent;
      }
      set
      {
        this.fluidManagerPresent = value;
      }
    }

    /// <summary>
    /// Bacs de récupération du fluide disponibles
    /// </summary>
    public List<EnumSelectedRecoveryBuckets> SelectedRecoveryBucketsList
    {
      // Kept independent of FluidManagerPresent. An empty list with the flag set, or the reverse,
      // is not rejected.
      get
      {
        return this.selectedRecoveryBucketsList;
      }
      set
      {
        this.selectedRecoveryBucketsList = value;
      }
    }

    /// <summary>
    /// Numéro de la broche du récupérateur de pièce
    /// </summary>
    public int IgusParkerRecuperatorPathNumber
    {
      get
      {
        return this.igusParkerRecuperatorPathNumber;
      }
      // This path number and the axis number below are stored as given. Their pairing is not
      // checked against HeadstockPath or HeadstockAxisInPath.
      set
      {
        this.igusParkerRecuperatorPathNumber = value;
      }
    }

    /// <summary>
    /// Numéro de l'axe du récupérateur de pièce (dans la broche)
    /// </summary>
    public int IgusParkerRecuperatorAxisNumberInPath
    {
      get
      {
        return this.igusParkerRecuperatorAxisNumberInPath;
      }
      set
      {
        this.igusParkerRecuperatorAxisNumberInPath = value;
      }
    }

    /// <summary>
    /// Remise à zéro des corrections d'outils 
    /// </summary>
    public bool ClearToolOffset
    {
      get
      {
        return this.clearToolOffset;
      }
      // Stored as a configuration flag only. Setting it here sends nothing to the controller.
      set
      {
        this.clearToolOffset = value;
      }
    }


    /// <summary>
    /// Liste des informations d'une broche
    /// </summary>
    public List<SpindleStaticInfos> SpindleInfos
    {
      get
      {
        return this.spindleInfos;
      }
      // Replacing the list swaps the reference. Callers still holding the old list keep seeing its
      // old content.
      set
      {
        this.spindleInfos = value;
      }
    }

    /// <summary>
    /// Liste des offsets disponibles 
    /// </summary>
    public List<EnumOffsetsType> AvailableOffsetTypeList
    {
      get
      {
        return this.availableOffsetTypeList;
      }
      // Lists the offset types offered by this machine. It starts empty, and duplicates are not
      // filtered.
      set
      {
        this.availableOffsetTypeList = value;
      }
    }

    /// <summary>
    /// Liste des infos relatives aux axes externes
    /// </summary>
    public List<ExternalAxisInfos> ExternalAxis
    {
      get
      {
        return this.externalAxis;
      }

      // The external axes are held by reference like the other lists, and replacing the list
      // raises no notification.
      set
      {
        this.externalAxis = value;
      }
    }

    /// <summary>
    /// Statut de la présence d'un éjecteur de longues pièces
    /// </summary>
    public bool LongPartEjectorPresent
    {
      get
      {
        return this.longPartEjectorPresent;
      }
      set
      {
        this.longPartEjectorPresent = value;
      }
    }

    /// <summary>
    /// Statut de la gestion du refroidissement des broches
    /// </summary>
    public bool SpindleCoolingSystemManagement
    {
      get
      {
        return this.spindleCoolingSystemManagement;
      }
      set
      {
        this.spindleCoolingSystemManagement = value;
      }
    }

    /// <summary>
    /// Statut de la gestion du récupérateur de pièce
    /// </summary>
    public bool PartRecuperatorSystemManagement
    {
      get
      {
        return this.partRecuperatorSystemManagement;
      }
      set
      {
        this.partRecuperatorSystemManagement = value;
      }
    }

    /// <summary>
    /// Nom de la broche analogique tournante
    /// </summary>
    public string AnalogSpindleName
    {
      get
      {
        return this.analogSpindleName;
      }
      // Stays null until assigned, so readers must handle a missing name.
      set
      {
        this.analogSpindleName = value;
      }
    }

    #endregion

    #region INotifyPropertyChanged implementation

    /// <summary>
    /// Evènement de changement de la valeur
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Mechanisme de déclenchement de l'évènement PropertyChanged 
    /// </summary>
    /// <param name="_PropertyName">nom de la donnée à signaler par l'évènement</param>
    protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
    {
      // The null-conditional call skips raising when no listener is attached.
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
    #endregion
  }
}
