/*
 * Shows or hides one assistant parameter: a value from Extensions.getXArgument decides when it
 * exists, otherwise the code of the loaded XML decides.
 */
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Service.Enums;
using Obnotec.TISIS.Service.Assistants;
using Obnotec.TISIS.Service.AssistantParameters;
using Obnotec.TISIS.Client.Controls;
using Obnotec.TISIS.Localization;
using TISIS.MachineBackend;
using Obnotec.TISIS.Service.Exceptions;
using SolroTro.ServiceModel.DataContracts;
using Client = Obnotec.TISIS.ISOAssistant;
using System.Windows.Controls;
using Obnotec.TISIS.Service.AssistantParameters.CustomValues;
using Obnotec.TISIS.ISOAssistant.Controls.Pocket;
using Obnotec.TISIS.ISOAssistant.Controls.Support;
using Obnotec.TISIS.PostEditor.Data.MachineConfiguration;
using TISIS.MachineBackend.Common;
using Obnotec.TISIS.Client.Core;
using TISIS.Common;
using Obnotec.TISIS.ISOAssistant.Controls.Pocket.DelegateParameters;
using Obnotec.TISIS.Service.Database;
using TISIS.MachineBackend.Access.WinINI.Interfaces;
using Obnotec.TISIS.UserRight;
using Obnotec.TISIS.Controls;
using TISIS.MachineBackend.Data.INIDataStructures;
using TISIS.FeaturesLogger;
using Obnotec.EventLogger.MachineCodeMonitoringData.DataContracts.BasicData;
using Obnotec.EventLogger.MachineCodeMonitoringData.DataContracts.MachineStates;
using Obnotec.EventLogger.MachineCodeMonitoringData.DataContracts.MachineStates.ProductionInfo;
using Obnotec.EventLogger.MachineCodeMonitoringData.DataContracts.ProductionData;
using TISIS.TspkManager;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
		public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
	{
				/// <summary>
				/// A null argument is left untouched, because both branches check for null before
				/// setting visibility.
				/// </summary>
				protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
                        if (Argument != null)
            {
                                // When this companion value exists it alone decides visibility,
                                // and the return skips the fallback below.
                                if (Extensions.getXArgument(Argument) != null)
                {
                                        // Any nonzero integer shows the parameter; for example 0
                                        // hides it while 1 or 5 shows it.
                                        Argument.Visible = Extensions.getXArgument(Argument).getIntegerValue() != 0;
                    return;
                }
            }
                        // Reached only when getXArgument gives null; the parameter is then visible
                        // just while CurrentXmlLoader.Code equals 1, so a code of 2 hides it.
                        if (Argument != null)
                                Argument.Visible = this.CurrentXmlLoader.Code == 1;
        }
	}
}
