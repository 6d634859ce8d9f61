// What the home tiles (machine plant, favourite machines) ask the main view model for: the
// monitored machines, the tile models kept per type, the child views and the view change.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private readonly Dictionary<Type, object> m_Models = new Dictionary<Type, object>();

        /// <summary>The machines the program monitors (MachineMonitors).</summary>
        public IEnumerable<TRIMachine> GetSignedMachines()
        {
            return MachineMonitors ?? Enumerable.Empty<TRIMachine>();
        }

        /// <summary>
        /// The model of type <typeparamref name="T"/> kept by the main view model, built on first use
        /// with this view model.
        /// </summary>
        public T GetModel<T>() where T : class
        {
            object l_Model;
            if (!m_Models.TryGetValue(typeof(T), out l_Model))
            {
                l_Model = Activator.CreateInstance(typeof(T), this);
                m_Models[typeof(T)] = l_Model;
            }
            return (T)l_Model;
        }

        /// <summary>The views the main window holds (Views).</summary>
        public IEnumerable<IView> SelectedChild
        {
            get { return Views; }
        }

        /// <summary>Shows the given view (SelectedView).</summary>
        public void ChangeView(IView _View)
        {
            SelectedView = _View;
        }
    }

    /// <summary>The machine plant tile's model: the machine filter it shows, kept in the general settings (LastFilter).</summary>
    public class TrayPlant
    {
        private readonly MainViewModel m_MainViewModel;

        public TrayPlant(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        public GeneralSettings.FilterMode GetFilterMode()
        {
            return m_MainViewModel.Settings.General.LastFilter;
        }

        public void SetFilterMode(GeneralSettings.FilterMode _FilterMode)
        {
            m_MainViewModel.Settings.General.LastFilter = _FilterMode;
        }
    }

    /// <summary>Tests the home tiles share.</summary>
    internal static class StaticHelper
    {
        /// <summary>A machine is shown among the favourite machines when it is starred (IsFavorite).</summary>
        public static bool TRIMachineIsAccepted(TRIMachine _Machine)
        {
            return _Machine != null && _Machine.IsFavorite;
        }
    }
}
