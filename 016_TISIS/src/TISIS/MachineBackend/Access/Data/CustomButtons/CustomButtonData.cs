/*
 * Binds a CustomButton to pooled boolean CNC data items and keeps its MappedStatus in step with
 * them. The constructor creates one data item for each mapped address that is not null, hooks the
 * IsPresent item, reads it once and computes a first status. When the IsPresent value changes, one
 * of two things happens. If the button is not yet present, Present is set from an embedded flag
 * and the three flash and light items plus the button's own change event are hooked. If it is
 * present, Present is set from another embedded flag and those handlers are unhooked. Every change
 * ends in ManageStatus, which picks one status by fixed priority.
 */
using System;
using System.ComponentModel;
using Holders;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Common;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.TISIS.MachineBackend.Wrapper;

namespace TISIS.MachineBackend.Access.Data.CustomButtons
{
    public class CustomButtonData : IDisposable
    {
        private CustomButton m_CustomButton = null;
        /// <summary>
        /// Each data field stays null when the matching address on the CustomButton is null, so
        /// every use is guarded by a null check on the field or on that address.
        /// </summary>
        private PooledSingleValueData<bool> m_IsPresent = null;

        private PooledSingleValueData<bool> m_ButtonPressed = null;
        private PooledSingleValueData<bool> m_ButtonQuickFlash = null;
        private PooledSingleValueData<bool> m_ButtonSlowFlash = null;
        private PooledSingleValueData<bool> m_ButtonLightOn = null;

        /// <summary>
        /// The CustomButton must not be null, since its address properties are read at once. The
        /// status is computed at the end so that MappedStatus is valid before any change arrives.
        /// </summary>
        public CustomButtonData(CustomButton _CustomButton)
        {
            this.m_CustomButton = _CustomButton;

            // Creation des datas
            if (this.m_CustomButton.MappedPressedCncAddress != null)
            {
                this.IsPresent = new PooledSingleValueData<bool>(this.m_CustomButton.MappedPressedCncAddress.Value, new PooledDataInformation());
                // RefreshEnabled on each read item comes from its own embedded integer and is
                // enabled when that integer is nonzero.
                this.IsPresent.RefreshEnabled = EmbeddedDataReader.ReadInt32(396) != 0;
                // The handler is hooked before the first read below, so a change raised by that
                // read is handled.
                this.IsPresent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnMappedBitChanged);
            }
            if (this.m_CustomButton.MappedIndexAddress != null)
            {
                this.ButtonQuickFlash = new PooledSingleValueData<bool>(this.m_CustomButton.MappedIndexAddress.Value, new PooledDataInformation());
                this.ButtonQuickFlash.RefreshEnabled = EmbeddedDataReader.ReadInt32(400) != 0;
            }
            if (this.m_CustomButton.MappedLabelAddress != null)
            {
                this.ButtonSlowFlash = new PooledSingleValueData<bool>(this.m_CustomButton.MappedLabelAddress.Value, new PooledDataInformation());
                this.ButtonSlowFlash.RefreshEnabled = EmbeddedDataReader.ReadInt32(404) != 0;
            }
            if (this.m_CustomButton.MappedImageAddress != null)
            {
                this.ButtonLightOn = new PooledSingleValueData<bool>(this.m_CustomButton.MappedImageAddress.Value, new PooledDataInformation());
                this.ButtonLightOn.RefreshEnabled = EmbeddedDataReader.ReadInt32(408) != 0;
            }
            if (this.m_CustomButton.MappedLampCncAddress != null)
            {
                // The lamp item uses write information because it is only written, in
                // OnMappedCustomButtonPressedEvent; it is never hooked and is not read by
                // ManageStatus.
                this.ButtonPressed = new PooledSingleValueData<bool>(this.m_CustomButton.MappedLampCncAddress.Value, new PooledWriteDataInformation());
            }

            // Rafraichissement des datas
            if (this.IsPresent != null)
            {
                this.IsPresent.GetValue();
            }
            // Runs even without an IsPresent item, in which case Present keeps whatever value the
            // CustomButton already holds.
            this.ManageStatus();
        }

        /// <summary>
        /// Acts only while Present is false. Returning early when Present is already true avoids
        /// hooking the same handlers twice, which would run ManageStatus twice per change.
        /// </summary>
        private void ManageMappedPressedBit()
        {
            if (this.m_CustomButton.Present)
            {
                return;
            }
            this.m_CustomButton.Present = EmbeddedDataReader.ReadInt32(364) != 0;
            // The address checks mirror the constructor, so a handler is hooked only on an item
            // that was created.
            if (this.m_CustomButton.MappedIndexAddress != null)
            {
                this.ButtonQuickFlash.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnMappedIndexBitChanged);
            }
            if (this.m_CustomButton.MappedLabelAddress != null)
            {
                this.ButtonSlowFlash.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnMappedIndexBitChanged);
            }
            if (this.m_CustomButton.MappedImageAddress != null)
            {
                this.ButtonLightOn.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnMappedIndexBitChanged);
            }
            // Hooking the CustomButton lets a press reach the ButtonPressed item while the button
            // is present.
            this.m_CustomButton.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnMappedCustomButtonPressedEvent);
        }

        /// <summary>
        /// Acts only while Present is true and removes exactly the handlers that
        /// ManageMappedPressedBit added. .NET delegate removal matches by target and method, so a
        /// new delegate instance still removes the hooked one.
        /// </summary>
        private void ManageMappedIndexBit()
        {
            if (!this.m_CustomButton.Present)
            {
                return;
            }
            this.m_CustomButton.Present = EmbeddedDataReader.ReadInt32(368) != 0;
            if (this.m_CustomButton.MappedIndexAddress != null)
            {
                this.ButtonQuickFlash.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMappedIndexBitChanged);
            }
            if (this.m_CustomButton.MappedLabelAddress != null)
            {
                this.ButtonSlowFlash.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMappedIndexBitChanged);
            }
            if (this.m_CustomButton.MappedImageAddress != null)
            {
                this.ButtonLightOn.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMappedIndexBitChanged);
            }
            this.m_CustomButton.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMappedCustomButtonPressedEvent);
        }

        /// <summary>
        /// Reacts only to one property name read from the embedded strings. A true IsPresent value
        /// takes the hooking path, false takes the unhooking path, and the status is recomputed
        /// either way.
        /// </summary>
        private void OnMappedBitChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == EmbeddedStringReader.ReadString(447))
            {
                if (this.IsPresent.Value)
                {
                    this.ManageMappedPressedBit();
                }
                else
                {
                    this.ManageMappedIndexBit();
                }
                this.ManageStatus();
            }
        }

        /// <summary>
        /// Reacts only to one embedded property name: it copies the button's Pressed value into the
        /// lamp item and then recomputes the status.
        /// </summary>
        private void OnMappedCustomButtonPressedEvent(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == EmbeddedStringReader.ReadString(768))
            {
                // ButtonPressed is null when no lamp address is mapped, so the write is then
                // skipped.
                if (this.ButtonPressed != null)
                {
                    this.ButtonPressed.SetValue(this.m_CustomButton.Pressed);
                }
                this.ManageStatus();
            }
        }

        /// <summary>
        /// Any property change on a flash or light item recomputes the status, whatever the
        /// property name.
        /// </summary>
        private void OnMappedIndexBitChanged(object sender, PropertyChangedEventArgs args)
        {
            this.ManageStatus();
        }

        /// <summary>
        /// The first match wins: Disabled when not present, then quick flash, slow flash, light on,
        /// pressed, and otherwise LedOff. For example, a present button with quick flash false,
        /// slow flash true and light on true gets LedSlowFlash. An unmapped item is skipped as if
        /// it were false.
        /// </summary>
        private void ManageStatus()
        {
            if (!this.m_CustomButton.Present)
            {
                this.m_CustomButton.MappedStatus = EnumMachineButtonStatus.Disabled;
                return;
            }
            if (this.ButtonQuickFlash != null)
            {
                if (this.ButtonQuickFlash.Value == true)
                {
                    this.m_CustomButton.MappedStatus = EnumMachineButtonStatus.LedQuickFlash;
                    return;
                }
            }
            if (this.ButtonSlowFlash != null)
            {
                if (this.ButtonSlowFlash.Value == true)
                {
                    this.m_CustomButton.MappedStatus = EnumMachineButtonStatus.LedSlowFlash;
                    return;
                }
            }
            if (this.ButtonLightOn != null)
            {
                if (this.ButtonLightOn.Value == true)
                {
                    this.m_CustomButton.MappedStatus = EnumMachineButtonStatus.LedFix;
                    return;
                }
            }
            // Pressed is checked only after the three lamp states, so a lit or flashing button
            // never shows Pressed.
            if (this.m_CustomButton.Pressed)
            {
                this.m_CustomButton.MappedStatus = EnumMachineButtonStatus.Pressed;
                return;
            }
            this.m_CustomButton.MappedStatus = EnumMachineButtonStatus.LedOff;
        }

        /// <summary>
        /// Unhooks the data handlers and the CustomButton handler added on becoming fitted.
        /// Calling twice is harmless since removing an absent handler does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.m_CustomButton != null)
            {
                if (this.m_CustomButton.MappedPressedCncAddress != null)
                {
                    this.IsPresent.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMappedBitChanged);
                }
                if (this.m_CustomButton.MappedIndexAddress != null)
                {
                    this.ButtonQuickFlash.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMappedIndexBitChanged);
                }
                if (this.m_CustomButton.MappedLabelAddress != null)
                {
                    this.ButtonSlowFlash.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMappedIndexBitChanged);
                }
                if (this.m_CustomButton.MappedImageAddress != null)
                {
                    this.ButtonLightOn.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMappedIndexBitChanged);
                }
                this.m_CustomButton.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMappedCustomButtonPressedEvent);
            }
        }

        /// <summary>
        /// The setters replace an item without moving its handlers. A replaced item keeps the
        /// handlers hooked on it, and the new item has none.
        /// </summary>
        public PooledSingleValueData<bool> IsPresent
        {
            get { return this.m_IsPresent; }
            set { this.m_IsPresent = value; }
        }

        public PooledSingleValueData<bool> ButtonPressed
        {
            get { return this.m_ButtonPressed; }
            set { this.m_ButtonPressed = value; }
        }
        public PooledSingleValueData<bool> ButtonQuickFlash
        {
            get { return this.m_ButtonQuickFlash; }
            set { this.m_ButtonQuickFlash = value; }
        }
        public PooledSingleValueData<bool> ButtonSlowFlash
        {
            get { return this.m_ButtonSlowFlash; }
            set { this.m_ButtonSlowFlash = value; }
        }
        public PooledSingleValueData<bool> ButtonLightOn
        {
            get { return this.m_ButtonLightOn; }
            set { this.m_ButtonLightOn = value; }
        }
    }
}
