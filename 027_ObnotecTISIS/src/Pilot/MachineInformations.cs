/*
 * Holds a single IsSimulator flag, which the constructor sets from a comparison of two fixed
 * numbers and any caller can overwrite.
 */
using Obnotec.TISIS.BackendMachine;
using Obnotec.TISIS.Monitoring;
using System;
using System.Windows;
using TISIS.CommandManager;
using TISIS.CommandManager.Controls;
using TISIS.CAM.Command;
using System.Xml.Serialization;

using TISIS.MachineBackend.Access;

namespace Obnotec.TISIS.Pilot
{
    public class MachineInformations
    {
        private bool _isSimulator;
        public MachineInformations()
        {
            // 3 is greater than 2, so every new instance starts with IsSimulator true.
            IsSimulator = (Convert.ToInt32("3") > Convert.ToInt32("2"));
        }
        public bool IsSimulator
        {
            get
            {
                return this._isSimulator;
            }
            set
            {
                this._isSimulator = value;
            }
        }
    }
}
