/*
 * Holds a list of named paths, each tagged with a path type, and saves it to or loads it from an
 * XML file. Serialize writes the whole Paths collection through XmlSerializer, and Deserialize
 * replaces Paths with the collection read back from the file. Both report any exception in an
 * error message box instead of throwing it. GetPathByType filters the current list, so its result
 * reflects whatever was last loaded or assigned.
 */
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using Obnotec.TISISDiff.Helpers;
using System;
using System.Windows;


namespace Obnotec.TISISDiff.Config
{
    public class ConfigurationPath
    {
        #region Constructor

        public ConfigurationPath()
        {
            // Starting with an empty collection lets GetPathByType and Serialize run before any
            // file has been loaded.
            this.Paths = new ObservableCollection<Path>();
        }

        #endregion

        #region Serialization/Deserialization

        public void Serialize(string _FileName)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ObservableCollection<Path>));
                using (System.IO.StreamWriter wr = new System.IO.StreamWriter(_FileName))
                {
                    serializer.Serialize(wr, this.Paths);
                }
            }
            catch (Exception _Exception)
            {
                MessageBoxResult result = MessageBox.Show(_Exception.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public void Deserialize(string _FileName)
        {
            FileStream fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ObservableCollection<Path>));
                fs = new System.IO.FileStream(_FileName, System.IO.FileMode.Open);
                XmlReader wr = XmlReader.Create(fs);
                // Paths is assigned only after the whole document has been read, so a missing or
                // malformed file leaves the previous list in place.
                this.Paths = (ObservableCollection<Path>)serializer.Deserialize(wr);
                fs.Close();
            }
            catch (Exception _Exception)
            {
                MessageBox.Show(_Exception.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                if (fs != null)
                    fs.Close();
            }
        }
        #endregion

        #region Methods

        public List<string> GetPathByType(EnumTypePath _TypePath)
        {
            // Results keep the order of Paths, duplicate names are kept, and a type with no
            // entries yields an empty list.
            return this.Paths.Where(x => x.TypePath == _TypePath).Select(x => x.Name).ToList();
        }

        #endregion

        #region Properties

        public ObservableCollection<Path> Paths
        {
            get
            {
                return this.m_Paths;
            }
            set
            {
                this.m_Paths = value;
            }
        }
        #endregion

        #region Attributes

        private ObservableCollection<Path> m_Paths;
        #endregion
    }
}
