using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Exceptions;
using TISIS.MachineBackend.Common.Enums;
using TISIS.MachineBackend.Common.Extensions;
using Obnotec.TISIS.MachineBackend.Wrapper;

namespace TISIS.MachineBackend.Access.Data
{
  /// <summary>
  /// Classe de gestion de données Cnc unitaires
  /// </summary>
  public class SingleValueData<T> : CncSingleDataBase<T>, INotifyPropertyChanged
      where T : IConvertible
  {
    #region Private Fields

    private DateTime lastUpdateDateTime;
    private readonly TimeSpan refreshDateTimeSpan;
    private T cachedValue;
    private readonly bool getOnlyOnce;
    private bool valueInitialized;

    #endregion

    #region Constructors

    /// <summary>
    /// Constructeur d'une donnée Cnc unitaire à partir du nom de la variable
    /// </summary>
    /// <param name="_CncVariableName">nom de la variable Cnc</param>
    /// <param name="_RefreshDateTimeSpan">intervalle de rafraîchissement (TimeSpan.MinValue : lecture unique)</param>
    public SingleValueData(string _CncVariableName, TimeSpan _RefreshDateTimeSpan)
    {
      // Names must match exactly. The first match is taken, and a missing name is rejected before
      // any field is set.
      CncVariable variable = CncVariablesManager.GetCncVariables().FirstOrDefault(v => v.Name == _CncVariableName);
      if (variable == null)
      {
        throw new CncVariableNotFoundException(_CncVariableName);
      }

      this.CncDataName = _CncVariableName;
      this.CncDataAccessInfos = variable.AccessInfos;
      // TimeSpan.MinValue is the marker for a single read. Any other interval means the value is
      // re-read once it has aged past that interval.
      this.getOnlyOnce = _RefreshDateTimeSpan == TimeSpan.MinValue;
      this.ValueInitialized = false;
      this.refreshDateTimeSpan = _RefreshDateTimeSpan;
      // DateTime.MinValue makes the first get always read from the controller, because MinValue
      // plus a positive interval is earlier than now.
      this.LastUpdateDateTime = DateTime.MinValue;
    }

    /// <summary>
    /// Constructeur d'une donnée Cnc unitaire issue d'un tableau
    /// </summary>
    /// <param name="_CncVariableName">nom de la variable Cnc</param>
    /// <param name="_RefreshDateTimeSpan">intervalle de rafraîchissement (TimeSpan.MinValue : lecture unique)</param>
    /// <param name="_Path">numéro de la broche</param>
    /// <param name="_Axis">numéro de l'axe</param>
    /// <param name="_AccesType">type d'accès au tableau</param>
    public SingleValueData(string _CncVariableName, TimeSpan _RefreshDateTimeSpan, int _Path, int _Axis, EnumCncArrayValueAccesType _AccesType)
    {
      // The array variable is resolved from path, axis and access type, so CncDataName is the
      // resolved element name, not the name that was passed in.
      CncVariable variable = CncVariableHelper.GetArrayVariable(_CncVariableName, _Path, _Axis, _AccesType);
      this.CncDataName = variable.Name;
      this.CncDataAccessInfos = variable.AccessInfos;
      this.getOnlyOnce = _RefreshDateTimeSpan == TimeSpan.MinValue;
      this.ValueInitialized = false;
      this.refreshDateTimeSpan = _RefreshDateTimeSpan;
      this.LastUpdateDateTime = DateTime.MinValue;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// La valeur de la donnée
    /// </summary>
    public override T CncDataValue
    {
      get
      {
        if (this.GetOnlyOnce)
        {
          // The flag is set only after the read returns, so a read that throws is retried on the
          // next get.
          if (!this.ValueInitialized)
          {
            this.CachedValue = this.GetCncDataValue();
            this.ValueInitialized = true;
          }
          return this.CachedValue;
        }

        // Si nécessaire, mise à jour de la valeur
        if (this.LastUpdateDateTime + this.RefreshDateTimeSpan > DateTime.Now)
        {
          return this.CachedValue;
        }
        this.CachedValue = this.GetCncDataValue();
        // The timestamp is taken after the read, so the interval counts from when the value
        // arrived.
        this.LastUpdateDateTime = DateTime.Now;
        return this.CachedValue;
      }
      set
      {
        // The controller is written first. If the write throws, the cache stays unchanged and no
        // notification is raised.
        this.SetCncDataValue(value);
        this.CachedValue = value;
        // This raises even when the value was equal to the cache, so every write is announced.
        // When the cache did change, listeners are notified twice.
        this.OnPropertyChanged(nameof(this.CncDataValue));
      }
    }

    #endregion

    #region Private Properties

    /// <summary>
    /// Date de la dernière mise à jour de la valeur
    /// </summary>
    private DateTime LastUpdateDateTime
    {
      get
      {
        return this.lastUpdateDateTime;
      }
      set
      {
        this.lastUpdateDateTime = value;
      }
    }

    /// <summary>
    /// Intervalle de rafraîchissement de la valeur
    /// </summary>
    private TimeSpan RefreshDateTimeSpan
    {
      get
      {
        return this.refreshDateTimeSpan;
      }
    }

    /// <summary>
    /// Valeur mémorisée de la donnée
    /// </summary>
    private T CachedValue
    {
      get
      {
        return this.cachedValue;
      }
      set
      {
        // Listeners are notified only when the value actually differs under the default comparer
        // for T.
        if (!EqualityComparer<T>.Default.Equals(this.cachedValue, value))
        {
          this.cachedValue = value;
          this.OnPropertyChanged(nameof(this.CncDataValue));
        }
      }
    }

    /// <summary>
    /// La valeur n'est lue qu'une seule fois
    /// </summary>
    private bool GetOnlyOnce
    {
      get
      {
        return this.getOnlyOnce;
      }
    }

    /// <summary>
    /// La valeur a déjà été lue
    /// </summary>
    private bool ValueInitialized
    {
      get
      {
        return this.valueInitialized;
      }
      set
      {
        this.valueInitialized = value;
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
    protected override void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion
  }
}
