/*
 * Collects the displayed fields of one part file as a trackable list of PartInfoInformation
 * entries, each holding a value, a label and the name of the file it came from. InitInfos adds the
 * general part information and InitVariables adds one entry per part variable. Both append to
 * Informations, so calling either one again adds duplicates. InitializeTrackable hooks this
 * object, its list and the variables of PartFile into one command manager, so PartFile must be set
 * before it is called. Name and Informations raise change notifications carrying the old and new
 * values, but PartFile does not.
 */
using Obnotec.DNCLib;
using Obnotec.DNCLib.EditorManagers;
using Obnotec.TISISDiff.Config;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.CommandManager;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISISDiff.Diff.PartInfoDiff
{
    public class PartInfo : TrackableBase
    {
        public PartInfo()
        {
            Informations = new ObservableTrackableCollection<PartInfoInformation>();           
        }

        /// <summary>
        /// A null info object adds nothing. Otherwise eight entries are appended in a fixed order,
        /// with the machine type passed with _ShowInDifference set to false. The info object is
        /// then linked to this object's CommandManager.
        /// </summary>
        public void InitInfos(PartInfos _Infos, string _FileName)
        {
            if (_Infos != null)
            {
                Add(_Infos.Author, LocalizationManager.GetLocalizedString("IDS_AUTHOR"), _FileName);
                Add(_Infos.Date, LocalizationManager.GetLocalizedString("IDS_DATE"), _FileName);
                Add(_Infos.Drawing, LocalizationManager.GetLocalizedString("IDS_DRAWING"), _FileName);
                Add(_Infos.Material, LocalizationManager.GetLocalizedString("IDS_MATERIAL"), _FileName);
                Add(_Infos.Diameter.ToString(), LocalizationManager.GetLocalizedString("IDS_DIAMETER"), _FileName);
                Add(_Infos.Customer, LocalizationManager.GetLocalizedString("IDS_CUSTOMER"), _FileName);
                Add(_Infos.Other, LocalizationManager.GetLocalizedString("IDS_COMMENT"), _FileName);
                Add(_Infos.MachineType.ToString(), LocalizationManager.GetLocalizedString("IDS_MACHINETYPE"), _FileName, false);
                _Infos.InitializeTrackable(CommandManager);
            }
        }

        public void InitVariables(PartFile _PartFile, string _FileName)
        {
            foreach (PartVariableValue iter in _PartFile.PartVariables)
            {
                // The label is "#" plus the variable number, followed by " C" and the channel when
                // the channel is not -1. Variable 12 on channel 2 gives "#12 C2", and with no
                // channel it gives "#12".
                string chVar = "#" + iter.Number.ToString();
                if (iter.Channel != -1)
                    chVar += " C" + iter.Channel.ToString();
                Add(iter.ValueString, chVar, _FileName);
            }
        }

        public PartFile PartFile
        {
            get
            {
                return m_PartFile;
            }
            set
            {
                m_PartFile = value;
            }
        }

        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            Informations.InitializeTrackable(_CommandManager);
            PartFile.PartVariables.InitializeTrackable(_CommandManager);
        }

        private void Add(string _Value, string _Item, string _Filename, bool _ShowInDifference = true)
        {
            Informations.Add(new PartInfoInformation(_Value, _Item, _Filename, _ShowInDifference));
        }

        public ObservableTrackableCollection<PartInfoInformation> Informations
        {
            get
            {
                return m_PartInformations;
            }
            set
            {
                ObservableTrackableCollection<PartInfoInformation> oldValue = m_PartInformations;
                m_PartInformations = value;
                OnPropertyChanged("Informations", oldValue, value);
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                string oldValue = m_Name;
                m_Name = value;
                OnPropertyChanged("Name", oldValue, value);
            }
        }

        private string m_Name;        
        private ObservableTrackableCollection<PartInfoInformation> m_PartInformations;
        private PartFile m_PartFile;
    }
}
