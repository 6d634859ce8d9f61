/*
 * Holds the shared helpers and event plumbing of the static ToolsManagerIso class. It writes
 * corrector values into the current machine's channels, merges lists with a comparer, reacts to
 * machine property changes and catalog reloads, and loads or saves the ISO emulator configuration
 * as XML. It also raises the toolAction and documentReady2 events through null-checked local
 * copies.
 */
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Holders;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    public static partial class ToolsManagerIso
    {
        #region ================================================ METHODS =====================================================

        /// <summary>
        /// Only corrector entries whose CeValIndex is above a threshold read from the resource blob
        /// are applied; the rest are skipped.
        /// </summary>
        private static void ApplyCorrectorValues(Geometry _Geometry)
        {
            foreach (var _CorrectorValue in _Geometry.CorrectorValues)
            {
                if (_CorrectorValue.CeValIndex > ResourceBlobReader.ReadInt32(3852))
                {
                    // Channel and corrector indices are shifted by offsets read from the blob, and
                    // each Ut value comes from its own blob read. Each of the four lines reads its
                    // own offsets rather than sharing one lookup.
                    currentMachine.Parameters.Channels[_CorrectorValue.ChannelIndex - ResourceBlobReader.ReadInt32(3856)].Correctors[_CorrectorValue.CeValIndex - ResourceBlobReader.ReadInt32(3860)].Ut1.Value = ResourceBlobReader.ReadDouble(3864);
                    currentMachine.Parameters.Channels[_CorrectorValue.ChannelIndex - ResourceBlobReader.ReadInt32(3872)].Correctors[_CorrectorValue.CeValIndex - ResourceBlobReader.ReadInt32(3876)].Ut2.Value = ResourceBlobReader.ReadDouble(3880);
                    currentMachine.Parameters.Channels[_CorrectorValue.ChannelIndex - ResourceBlobReader.ReadInt32(3888)].Correctors[_CorrectorValue.CeValIndex - ResourceBlobReader.ReadInt32(3892)].Ut3.Value = ResourceBlobReader.ReadDouble(3896);
                    currentMachine.Parameters.Channels[_CorrectorValue.ChannelIndex - ResourceBlobReader.ReadInt32(3904)].Correctors[_CorrectorValue.CeValIndex - ResourceBlobReader.ReadInt32(3908)].Ut4.Value = ResourceBlobReader.ReadDouble(3912);
                }
            }
        }

        /// <summary>
        /// Keeps list1's order, then for each item of list2 removes the first element the comparer
        /// reports as equal (result 0) and appends the new item at the end. For example, [A,B,C]
        /// merged with [B2], where B2 compares equal to B, gives [A,C,B2].
        /// </summary>
        static IList<T> MergeLists<T>(IList<T> list1, IList<T> list2, Comparer<T> comparer)
        {
            var listaConcatenada = new List<T>(list1);
            foreach (var item2 in list2)
            {
                // The search also covers items already appended from list2, so a later duplicate
                // in list2 replaces an earlier one.
                var itemEncontrado = listaConcatenada.FirstOrDefault(w => comparer.Compare(w, item2) == 0);
                if (itemEncontrado != null)
                {
                    bool Removed = listaConcatenada.Remove(itemEncontrado);
                }
                listaConcatenada.Add(item2);
            }
            return listaConcatenada;

        }

        static void OnMachinePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts only to LastRecordTime changes, and only while the machine reports itself
            // connected.
            if (e.PropertyName == nameof(Machine.LastRecordTime))
            {
                if (currentMachine.IsConnected)
                {
                    NoOp();
                }
            }
        }

        /// <summary>
        /// Event handler that first reloads positions from the database positions, then passes
        /// every tool of every article in every catalog to Coder.Take.
        /// </summary>
        static void ReloadToolCatalogs(object sender, EventArgs e)
        {
            PositionsManager.Positions = LoadPositions(PositionsManager.DataBasePositions);
            foreach (var _ToolCatalog in toolCatalogs)
            {
                foreach (var _ToolArticle in _ToolCatalog.ToolArticles)
                {
                    foreach (var _Tool in _ToolArticle.Tools)
                    {
                        Coder.Take(_Tool);
                    }
                }
            }
        }

        /// <summary>
        /// Any exception during reading or deserializing is swallowed. In every case
        /// Machine.IsoEmulator ends up set, to a default ConfigurationIso when the file is missing
        /// or unreadable.
        /// </summary>
        static void LoadConfiguration()
        {
            var _PathIso = PathConfiguration.Instance.GetFileFullPath(EnumConfigurationPath.PathLrmEmulator);
            ConfigurationIso _ConfigurationIso = null;
            var _XmlSerializerIso = new XmlSerializer(typeof(ConfigurationIso));
            try
            {
                using (TextReader tr = new StreamReader(_PathIso))
                {
                    _ConfigurationIso = (ConfigurationIso)_XmlSerializerIso.Deserialize(tr);
                }
            }
            catch (Exception)
            {
                Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine.IsoEmulator = new ConfigurationIso();
            }
            // Deserialize can also yield null, and the catch leaves the local null, so this single
            // check covers both cases before assignment.
            if (_ConfigurationIso == null) _ConfigurationIso = new ConfigurationIso();
            Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine.IsoEmulator = _ConfigurationIso;
        }

        /// <summary>
        /// Writes the current Machine.IsoEmulator to the same path that LoadConfiguration reads.
        /// Only IOException is swallowed, so other serialization errors propagate to the caller.
        /// </summary>
        static void SaveConfiguration()
        {
            var _PathIso = PathConfiguration.Instance.GetFileFullPath(EnumConfigurationPath.PathLrmEmulator);
            XmlSerializer _XmlSerializerIso = new XmlSerializer(typeof(ConfigurationIso));
            try
            {
                using (TextWriter tr = new StreamWriter(_PathIso))
                {
                    _XmlSerializerIso.Serialize(tr, Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine.IsoEmulator);
                }
            }
            catch (IOException)
            {
            }
        }
        #endregion

        #region ============================================== PRIVATE EVENTS =================================================

        #endregion

        #region ============================================== PUBLIC EVENTS ==================================================

        /// <summary>
        /// Signature used for the document-ready notification.
        /// </summary>
        public delegate void DocumentReadyHandler(object _Sender, EventArgs _E);


        /// <summary>
        /// Signature used for tool action notifications carrying ToolActionEventArgs.
        /// </summary>
        public delegate void ToolEventHandler(object _Sender, ToolActionEventArgs _E);

        #endregion

        #region ----------------------- PUBLIC RASING METHODS -----------------------

        private static void RaiseToolAction(object _Sender, ToolActionEventArgs _E)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot cause a null invocation.
            var _handler = toolAction;
            if (_handler == null) return;
            _handler(_Sender, _E);
        }

        private static void RaiseDocumentReady(object _Sender)
        {
            // Same local-copy pattern as RaiseToolAction; handlers always receive EventArgs.Empty.
            var _handler = documentReady2;
            if (_handler == null) return;
            _handler(_Sender, EventArgs.Empty);
        }

        #endregion
    }
}
