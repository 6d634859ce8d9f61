using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.MachineBackend.Data.Enum;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public class BeaconLightInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BeaconLightInfos"/> class.
        /// </summary>
        public BeaconLightInfos()
        {
            BeaconLightRedPowerOnLightOn = new SingleValueData<bool>("BEACON_LIGHT_RED_POWER_ON_LIGHT_ON", MachineConstants.GetAlways); ;
            BeaconLightRedPowerOnLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_RED_POWER_ON_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightRedLoadingLightOn = new SingleValueData<bool>("BEACON_LIGHT_RED_LOADING_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightRedLoadingLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_RED_LOADING_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightRedAlarmLightOn = new SingleValueData<bool>("BEACON_LIGHT_RED_ALARM_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightRedAlarmLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_RED_ALARM_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightRedMessageLightOn = new SingleValueData<bool>("BEACON_LIGHT_RED_MESSAGE_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightRedMessageLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_RED_MESSAGE_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightRedBatchLightOn = new SingleValueData<bool>("BEACON_LIGHT_RED_BATCH_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightRedBatchLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_RED_BATCH_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightRedWithoutMaterialLightOn = new SingleValueData<bool>("BEACON_LIGHT_RED_WITHOUT_MATERIAL_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightRedWithoutMaterialLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_RED_WITHOUT_MATERIAL_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightRedAxisOverrideLightOn = new SingleValueData<bool>("BEACON_LIGHT_RED_AXIS_OVERRIDE_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightRedAxisOverrideLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_RED_AXIS_OVERRIDE_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightGreenCycleRunningLightOn = new SingleValueData<bool>("BEACON_LIGHT_GREEN_CYCLE_RUNNING_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightGreenCycleRunningLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_GREEN_CYCLE_RUNNING_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightGreenCycleStoppedLightOn = new SingleValueData<bool>("BEACON_LIGHT_GREEN_CYCLE_STOPPED_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightGreenCycleStoppedLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_GREEN_CYCLE_STOPPED_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightGreenSettingModeLightOn = new SingleValueData<bool>("BEACON_LIGHT_GREEN_SETTING_MODE_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightGreenSettingModeLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_GREEN_SETTING_MODE_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightOrangeLoadingLightOn = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_LOADING_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightOrangeLoadingLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_LOADING_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightOrangeMessageLightOn = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_MESSAGE_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightOrangeMessageLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_MESSAGE_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightOrangeCycleRunningLightOn = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_CYCLE_RUNNING_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightOrangeCycleRunningLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_CYCLE_RUNNING_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightOrangeCycleStoppedLightOn = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_CYCLE_STOPPED_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightOrangeCycleStoppedLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_CYCLE_STOPPED_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightOrangeBatchLightOn = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_BATCH_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightOrangeBatchLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_BATCH_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightOrangeToolWornLightOn = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_TOOL_WORN_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightOrangeToolWornLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_TOOL_WORN_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightOrangeSettingModeLightOn = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_SETTING_MODE_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightOrangeSettingModeLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_SETTING_MODE_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightOrangeWithoutMaterialLightOn = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_WITHOUT_MATERIAL_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightOrangeWithoutMaterialLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_WITHOUT_MATERIAL_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightOrangeAxisOverrideLightOn = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_AXIS_OVERRIDE_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightOrangeAxisOverrideLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_ORANGE_AXIS_OVERRIDE_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBluePowerOnLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_POWER_ON_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBluePowerOnLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_POWER_ON_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBlueLoadingLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_LOADING_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueLoadingLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_LOADING_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBlueAlarmLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_ALARM_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueAlarmLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_ALARM_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBlueMessageLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_MESSAGE_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueMessageLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_MESSAGE_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBlueCycleRunningLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_CYCLE_RUNNING_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueCycleRunningLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_CYCLE_RUNNING_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBlueCycleStoppedLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_CYCLE_STOPPED_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueCycleStoppedLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_CYCLE_STOPPED_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBlueBatchLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_BATCH_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueBatchLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_BATCH_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLighBlueToolWornLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_TOOL_WORN_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueToolWornLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_TOOL_WORN_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBlueSettingModeLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_SETTING_MODE_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueSettingModeLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_SETTING_MODE_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBlueWithoutMaterialLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_WITHOUT_MATERIAL_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueWithoutMaterialLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_WITHOUT_MATERIAL_LIGHT_BLINKING", MachineConstants.GetAlways);
            BeaconLightBlueAxisOverrideLightOn = new SingleValueData<bool>("BEACON_LIGHT_BLUE_AXIS_OVERRIDE_LIGHT_ON", MachineConstants.GetAlways);
            BeaconLightBlueAxisOverrideLightBlinking = new SingleValueData<bool>("BEACON_LIGHT_BLUE_AXIS_OVERRIDE_LIGHT_BLINKING", MachineConstants.GetAlways);
        }

        #region Property

        /// <summary>
        /// Gets or sets the beacon light red power on.
        /// </summary>
        /// <value>
        /// The beacon light red power on.
        /// </value>
        public EnumConfigurableLight BeaconLightRedPowerOn
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightRedPowerOnLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightRedPowerOnLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightRedPowerOnLightOn.Value = true;
                }
                else
                {
                    BeaconLightRedPowerOnLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightRedPowerOnLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightRedPowerOnLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light red loading.
        /// </summary>
        /// <value>
        /// The beacon light red loading.
        /// </value>
        public EnumConfigurableLight BeaconLightRedLoading
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightRedLoadingLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightRedLoadingLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightRedLoadingLightOn.Value = true;
                }
                else
                {
                    BeaconLightRedLoadingLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightRedLoadingLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightRedLoadingLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light red alarm.
        /// </summary>
        /// <value>
        /// The beacon light red alarm.
        /// </value>
        public EnumConfigurableLight BeaconLightRedAlarm
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightRedAlarmLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightRedAlarmLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightRedAlarmLightOn.Value = true;
                }
                else
                {
                    BeaconLightRedAlarmLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightRedAlarmLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightRedAlarmLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light red message.
        /// </summary>
        /// <value>
        /// The beacon light red message.
        /// </value>
        public EnumConfigurableLight BeaconLightRedMessage
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightRedMessageLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightRedMessageLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightRedMessageLightOn.Value = true;
                }
                else
                {
                    BeaconLightRedMessageLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightRedMessageLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightRedMessageLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light red batch.
        /// </summary>
        /// <value>
        /// The beacon light red batch.
        /// </value>
        public EnumConfigurableLight BeaconLightRedBatch
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightRedBatchLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightRedBatchLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightRedBatchLightOn.Value = true;
                }
                else
                {
                    BeaconLightRedBatchLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightRedBatchLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightRedBatchLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light red without material.
        /// </summary>
        /// <value>
        /// The beacon light red without material.
        /// </value>
        public EnumConfigurableLight BeaconLightRedWithoutMaterial
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightRedWithoutMaterialLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightRedWithoutMaterialLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightRedWithoutMaterialLightOn.Value = true;
                }
                else
                {
                    BeaconLightRedWithoutMaterialLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightRedWithoutMaterialLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightRedWithoutMaterialLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light red axis override.
        /// </summary>
        /// <value>
        /// The beacon light red axis override.
        /// </value>
        public EnumConfigurableLight BeaconLightRedAxisOverride
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightRedAxisOverrideLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightRedAxisOverrideLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightRedAxisOverrideLightOn.Value = true;
                }
                else
                {
                    BeaconLightRedAxisOverrideLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightRedAxisOverrideLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightRedAxisOverrideLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light green cycle running.
        /// </summary>
        /// <value>
        /// The beacon light green cycle running.
        /// </value>
        public EnumConfigurableLight BeaconLightGreenCycleRunning
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightGreenCycleRunningLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightGreenCycleRunningLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightGreenCycleRunningLightOn.Value = true;
                }
                else
                {
                    BeaconLightGreenCycleRunningLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightGreenCycleRunningLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightGreenCycleRunningLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light green cycle stopped.
        /// </summary>
        /// <value>
        /// The beacon light green cycle stopped.
        /// </value>
        public EnumConfigurableLight BeaconLightGreenCycleStopped
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightGreenCycleStoppedLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightGreenCycleStoppedLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightGreenCycleStoppedLightOn.Value = true;
                }
                else
                {
                    BeaconLightGreenCycleStoppedLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightGreenCycleStoppedLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightGreenCycleStoppedLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light green setting mode.
        /// </summary>
        /// <value>
        /// The beacon light green setting mode.
        /// </value>
        public EnumConfigurableLight BeaconLightGreenSettingMode
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightGreenSettingModeLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightGreenSettingModeLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightGreenSettingModeLightOn.Value = true;
                }
                else
                {
                    BeaconLightGreenSettingModeLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightGreenSettingModeLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightGreenSettingModeLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light orange loading.
        /// </summary>
        /// <value>
        /// The beacon light orange loading.
        /// </value>
        public EnumConfigurableLight BeaconLightOrangeLoading
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightOrangeLoadingLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightOrangeLoadingLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightOrangeLoadingLightOn.Value = true;
                }
                else
                {
                    BeaconLightOrangeLoadingLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightOrangeLoadingLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightOrangeLoadingLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light orange message.
        /// </summary>
        /// <value>
        /// The beacon light orange message.
        /// </value>
        public EnumConfigurableLight BeaconLightOrangeMessage
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightOrangeMessageLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightOrangeMessageLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightOrangeMessageLightOn.Value = true;
                }
                else
                {
                    BeaconLightOrangeMessageLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightOrangeMessageLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightOrangeMessageLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light orange cycle running.
        /// </summary>
        /// <value>
        /// The beacon light orange cycle running.
        /// </value>
        public EnumConfigurableLight BeaconLightOrangeCycleRunning
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightOrangeCycleRunningLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightOrangeCycleRunningLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightOrangeCycleRunningLightOn.Value = true;
                }
                else
                {
                    BeaconLightOrangeCycleRunningLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightOrangeCycleRunningLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightOrangeCycleRunningLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light orange cycle stopped.
        /// </summary>
        /// <value>
        /// The beacon light orange cycle stopped.
        /// </value>
        public EnumConfigurableLight BeaconLightOrangeCycleStopped
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightOrangeCycleStoppedLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightOrangeCycleStoppedLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightOrangeCycleStoppedLightOn.Value = true;
                }
                else
                {
                    BeaconLightOrangeCycleStoppedLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightOrangeCycleStoppedLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightOrangeCycleStoppedLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light orange batch.
        /// </summary>
        /// <value>
        /// The beacon light orange batch.
        /// </value>
        public EnumConfigurableLight BeaconLightOrangeBatch
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightOrangeBatchLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightOrangeBatchLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightOrangeBatchLightOn.Value = true;
                }
                else
                {
                    BeaconLightOrangeBatchLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightOrangeBatchLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightOrangeBatchLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light orange tool worn.
        /// </summary>
        /// <value>
        /// The beacon light orange tool worn.
        /// </value>
        public EnumConfigurableLight BeaconLightOrangeToolWorn
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightOrangeToolWornLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightOrangeToolWornLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightOrangeToolWornLightOn.Value = true;
                }
                else
                {
                    BeaconLightOrangeToolWornLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightOrangeToolWornLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightOrangeToolWornLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light orange setting mode.
        /// </summary>
        /// <value>
        /// The beacon light orange setting mode.
        /// </value>
        public EnumConfigurableLight BeaconLightOrangeSettingMode
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightOrangeSettingModeLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightOrangeSettingModeLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightOrangeSettingModeLightOn.Value = true;
                }
                else
                {
                    BeaconLightOrangeSettingModeLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightOrangeSettingModeLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightOrangeSettingModeLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light orange without material.
        /// </summary>
        /// <value>
        /// The beacon light orange without material.
        /// </value>
        public EnumConfigurableLight BeaconLightOrangeWithoutMaterial
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightOrangeWithoutMaterialLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightOrangeWithoutMaterialLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightOrangeWithoutMaterialLightOn.Value = true;
                }
                else
                {
                    BeaconLightOrangeWithoutMaterialLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightOrangeWithoutMaterialLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightOrangeWithoutMaterialLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light orange axis override.
        /// </summary>
        /// <value>
        /// The beacon light orange axis override.
        /// </value>
        public EnumConfigurableLight BeaconLightOrangeAxisOverride
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightOrangeAxisOverrideLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightOrangeAxisOverrideLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightOrangeAxisOverrideLightOn.Value = true;
                }
                else
                {
                    BeaconLightOrangeAxisOverrideLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightOrangeAxisOverrideLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightOrangeAxisOverrideLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue power on.
        /// </summary>
        /// <value>
        /// The beacon light blue power on.
        /// </value>
        public EnumConfigurableLight BeaconLightBluePowerOn
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBluePowerOnLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBluePowerOnLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBluePowerOnLightOn.Value = true;
                }
                else
                {
                    BeaconLightBluePowerOnLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBluePowerOnLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBluePowerOnLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue loading.
        /// </summary>
        /// <value>
        /// The beacon light blue loading.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueLoading
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBlueLoadingLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueLoadingLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBlueLoadingLightOn.Value = true;
                }
                else
                {
                    BeaconLightBlueLoadingLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueLoadingLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueLoadingLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue alarm.
        /// </summary>
        /// <value>
        /// The beacon light blue alarm.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueAlarm
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBlueAlarmLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueAlarmLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBlueAlarmLightOn.Value = true;
                }
                else
                {
                    BeaconLightBlueAlarmLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueAlarmLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueAlarmLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue message.
        /// </summary>
        /// <value>
        /// The beacon light blue message.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueMessage
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBlueMessageLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueMessageLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBlueMessageLightOn.Value = true;
                }
                else
                {
                    BeaconLightBlueMessageLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueMessageLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueMessageLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue cycle running.
        /// </summary>
        /// <value>
        /// The beacon light blue cycle running.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueCycleRunning
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBlueCycleRunningLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueCycleRunningLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBlueCycleRunningLightOn.Value = true;
                }
                else
                {
                    BeaconLightBlueCycleRunningLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueCycleRunningLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueCycleRunningLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue cycle stopped.
        /// </summary>
        /// <value>
        /// The beacon light blue cycle stopped.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueCycleStopped
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBlueCycleStoppedLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueCycleStoppedLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBlueCycleStoppedLightOn.Value = true;
                }
                else
                {
                    BeaconLightBlueCycleStoppedLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueCycleStoppedLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueCycleStoppedLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue batch.
        /// </summary>
        /// <value>
        /// The beacon light blue batch.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueBatch
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBlueBatchLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueBatchLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBlueBatchLightOn.Value = true;
                }
                else
                {
                    BeaconLightBlueBatchLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueBatchLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueBatchLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue tool worn.
        /// </summary>
        /// <value>
        /// The beacon light blue tool worn.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueToolWorn
        {
            get
            {
                if (Convert.ToBoolean(BeaconLighBlueToolWornLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueToolWornLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLighBlueToolWornLightOn.Value = true;
                }
                else
                {
                    BeaconLighBlueToolWornLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueToolWornLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueToolWornLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue setting mode.
        /// </summary>
        /// <value>
        /// The beacon light blue setting mode.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueSettingMode
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBlueSettingModeLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueSettingModeLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBlueSettingModeLightOn.Value = true;
                }
                else
                {
                    BeaconLightBlueSettingModeLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueSettingModeLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueSettingModeLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue without material.
        /// </summary>
        /// <value>
        /// The beacon light blue without material.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueWithoutMaterial
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBlueWithoutMaterialLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueWithoutMaterialLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBlueWithoutMaterialLightOn.Value = true;
                }
                else
                {
                    BeaconLightBlueWithoutMaterialLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueWithoutMaterialLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueWithoutMaterialLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the beacon light blue axis override.
        /// </summary>
        /// <value>
        /// The beacon light blue axis override.
        /// </value>
        public EnumConfigurableLight BeaconLightBlueAxisOverride
        {
            get
            {
                if (Convert.ToBoolean(BeaconLightBlueAxisOverrideLightOn.Value))
                {
                    return EnumConfigurableLight.LightOn;
                }
                else if (Convert.ToBoolean(BeaconLightBlueAxisOverrideLightBlinking.Value))
                {
                    return EnumConfigurableLight.LightBlinking;
                }
                else
                {
                    return EnumConfigurableLight.LightOff;
                }
            }
            set
            {
                if (value == EnumConfigurableLight.LightOn)
                {
                    BeaconLightBlueAxisOverrideLightOn.Value = true;
                }
                else
                {
                    BeaconLightBlueAxisOverrideLightOn.Value = false;
                }
                if (value == EnumConfigurableLight.LightBlinking)
                {
                    BeaconLightBlueAxisOverrideLightBlinking.Value = true;
                }
                else
                {
                    BeaconLightBlueAxisOverrideLightBlinking.Value = false;
                }
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Gets or sets the beacon light red power on light on.
        /// </summary>
        /// <value>
        /// The beacon light red power on light on.
        /// </value>
        public SingleValueData<bool> BeaconLightRedPowerOnLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red power on light blinking.
        /// </summary>
        /// <value>
        /// The beacon light red power on light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightRedPowerOnLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red loading light on.
        /// </summary>
        /// <value>
        /// The beacon light red loading light on.
        /// </value>
        public SingleValueData<bool> BeaconLightRedLoadingLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red loading light blinking.
        /// </summary>
        /// <value>
        /// The beacon light red loading light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightRedLoadingLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red alarm light on.
        /// </summary>
        /// <value>
        /// The beacon light red alarm light on.
        /// </value>
        public SingleValueData<bool> BeaconLightRedAlarmLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red alarm light blinking.
        /// </summary>
        /// <value>
        /// The beacon light red alarm light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightRedAlarmLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red message light on.
        /// </summary>
        /// <value>
        /// The beacon light red message light on.
        /// </value>
        public SingleValueData<bool> BeaconLightRedMessageLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red message light blinking.
        /// </summary>
        /// <value>
        /// The beacon light red message light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightRedMessageLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red batch light on.
        /// </summary>
        /// <value>
        /// The beacon light red batch light on.
        /// </value>
        public SingleValueData<bool> BeaconLightRedBatchLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red batch light blinking.
        /// </summary>
        /// <value>
        /// The beacon light red batch light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightRedBatchLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red without material light on.
        /// </summary>
        /// <value>
        /// The beacon light red without material light on.
        /// </value>
        public SingleValueData<bool> BeaconLightRedWithoutMaterialLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red without material light blinking.
        /// </summary>
        /// <value>
        /// The beacon light red without material light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightRedWithoutMaterialLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red axis override light on.
        /// </summary>
        /// <value>
        /// The beacon light red axis override light on.
        /// </value>
        public SingleValueData<bool> BeaconLightRedAxisOverrideLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light red axis override light blinking.
        /// </summary>
        /// <value>
        /// The beacon light red axis override light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightRedAxisOverrideLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light green cycle running light on.
        /// </summary>
        /// <value>
        /// The beacon light green cycle running light on.
        /// </value>
        public SingleValueData<bool> BeaconLightGreenCycleRunningLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light green cycle running light blinking.
        /// </summary>
        /// <value>
        /// The beacon light green cycle running light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightGreenCycleRunningLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light green cycle stopped light on.
        /// </summary>
        /// <value>
        /// The beacon light green cycle stopped light on.
        /// </value>
        public SingleValueData<bool> BeaconLightGreenCycleStoppedLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light green cycle stopped light blinking.
        /// </summary>
        /// <value>
        /// The beacon light green cycle stopped light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightGreenCycleStoppedLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light green setting mode light on.
        /// </summary>
        /// <value>
        /// The beacon light green setting mode light on.
        /// </value>
        public SingleValueData<bool> BeaconLightGreenSettingModeLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light green setting mode light blinking.
        /// </summary>
        /// <value>
        /// The beacon light green setting mode light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightGreenSettingModeLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange loading light on.
        /// </summary>
        /// <value>
        /// The beacon light orange loading light on.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeLoadingLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange loading light blinking.
        /// </summary>
        /// <value>
        /// The beacon light orange loading light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeLoadingLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange message light on.
        /// </summary>
        /// <value>
        /// The beacon light orange message light on.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeMessageLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange message light blinking.
        /// </summary>
        /// <value>
        /// The beacon light orange message light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeMessageLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange cycle running light on.
        /// </summary>
        /// <value>
        /// The beacon light orange cycle running light on.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeCycleRunningLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange cycle running light blinking.
        /// </summary>
        /// <value>
        /// The beacon light orange cycle running light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeCycleRunningLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange cycle stopped light on.
        /// </summary>
        /// <value>
        /// The beacon light orange cycle stopped light on.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeCycleStoppedLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange cycle stopped light blinking.
        /// </summary>
        /// <value>
        /// The beacon light orange cycle stopped light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeCycleStoppedLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange batch light on.
        /// </summary>
        /// <value>
        /// The beacon light orange batch light on.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeBatchLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange batch light blinking.
        /// </summary>
        /// <value>
        /// The beacon light orange batch light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeBatchLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange tool worn light on.
        /// </summary>
        /// <value>
        /// The beacon light orange tool worn light on.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeToolWornLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange tool worn light blinking.
        /// </summary>
        /// <value>
        /// The beacon light orange tool worn light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeToolWornLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange setting mode light on.
        /// </summary>
        /// <value>
        /// The beacon light orange setting mode light on.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeSettingModeLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange setting mode light blinking.
        /// </summary>
        /// <value>
        /// The beacon light orange setting mode light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeSettingModeLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange without material light on.
        /// </summary>
        /// <value>
        /// The beacon light orange without material light on.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeWithoutMaterialLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange without material light blinking.
        /// </summary>
        /// <value>
        /// The beacon light orange without material light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeWithoutMaterialLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange axis override light on.
        /// </summary>
        /// <value>
        /// The beacon light orange axis override light on.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeAxisOverrideLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light orange axis override light blinking.
        /// </summary>
        /// <value>
        /// The beacon light orange axis override light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightOrangeAxisOverrideLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue power on light on.
        /// </summary>
        /// <value>
        /// The beacon light blue power on light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBluePowerOnLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue power on light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue power on light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBluePowerOnLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue loading light on.
        /// </summary>
        /// <value>
        /// The beacon light blue loading light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueLoadingLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue loading light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue loading light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueLoadingLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue alarm light on.
        /// </summary>
        /// <value>
        /// The beacon light blue alarm light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueAlarmLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue alarm light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue alarm light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueAlarmLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue message light on.
        /// </summary>
        /// <value>
        /// The beacon light blue message light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueMessageLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue message light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue message light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueMessageLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue cycle running light on.
        /// </summary>
        /// <value>
        /// The beacon light blue cycle running light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueCycleRunningLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue cycle running light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue cycle running light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueCycleRunningLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue cycle stopped light on.
        /// </summary>
        /// <value>
        /// The beacon light blue cycle stopped light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueCycleStoppedLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue cycle stopped light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue cycle stopped light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueCycleStoppedLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue batch light on.
        /// </summary>
        /// <value>
        /// The beacon light blue batch light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueBatchLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue batch light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue batch light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueBatchLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue tool worn light on.
        /// </summary>
        /// <value>
        /// The beacon light blue tool worn light on.
        /// </value>
        public SingleValueData<bool> BeaconLighBlueToolWornLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue tool worn light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue tool worn light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueToolWornLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue setting mode light on.
        /// </summary>
        /// <value>
        /// The beacon light blue setting mode light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueSettingModeLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue setting mode light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue setting mode light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueSettingModeLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue without material light on.
        /// </summary>
        /// <value>
        /// The beacon light blue without material light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueWithoutMaterialLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue without material light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue without material light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueWithoutMaterialLightBlinking { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue axis override light on.
        /// </summary>
        /// <value>
        /// The beacon light blue axis override light on.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueAxisOverrideLightOn { get; set; }
        /// <summary>
        /// Gets or sets the beacon light blue axis override light blinking.
        /// </summary>
        /// <value>
        /// The beacon light blue axis override light blinking.
        /// </value>
        public SingleValueData<bool> BeaconLightBlueAxisOverrideLightBlinking { get; set; }
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Implements INotifyPropertyChanged
        /// Occurs when on property changed.
        /// </summary>
        /// <autogeneratedoc />
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called when property changed.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
