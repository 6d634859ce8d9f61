/*
 * Loads and saves a list of custom button definitions as XML in a CustomButton folder beside the
 * running assembly. The static constructor builds the serializer and both paths once. The getter
 * reads the file and turns each relative ImagePath into a full path under that folder, and the
 * setter writes the list back. Both methods return false instead of throwing on failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using TISIS.MachineBackend.Access.Data.CustomButtons;

namespace TISIS.MachineBackend.Access.XMLSerializable
{
    /// <summary>
    /// Another class for easier use of serializing and deserializing the Harware button configuration to and from an API file.
    /// </summary>
    internal static class CustomButtonConfiguration
    {
        private static XmlSerializer s_Serializer;
        private static String s_Path;
        private static String s_SourcePath;

        static CustomButtonConfiguration()
        {
            s_Serializer = new XmlSerializer(typeof(List<CustomButton>));
            // Base folder for image paths, so an ImagePath of "icons/a.png" becomes
            // CustomButton/icons/a.png under the assembly directory.
            s_SourcePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), nameof(CustomButton));
            s_Path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), nameof(CustomButton), "CustomButtonInformation.xml");
        }

        /// <summary>
        /// Retrieves the CustomButtonConfiguration from an API file
        /// </summary>
        public static Boolean GetCustomButtonConfiguration(out List<CustomButton> _CustomButtons)
        {
            // A missing file gives an empty list and false, so callers get a non-null list even on
            // failure.
            if (!File.Exists(s_Path))
            {
                _CustomButtons = new List<CustomButton>();

                return false;
            }

            try
            {
                using (StreamReader reader = new StreamReader(s_Path))
                {
                    _CustomButtons = (List<CustomButton>)s_Serializer.Deserialize(reader);
                }

                foreach (CustomButton _Button in _CustomButtons)
                {
                    // Empty or missing image paths are left as they are rather than being turned
                    // into the folder path itself.
                    if (!String.IsNullOrEmpty(_Button.ImagePath))
                    {
                        _Button.ImagePath = Path.Combine(s_SourcePath, _Button.ImagePath);
                    }
                }
            }
            catch (Exception)
            {
                // Any read, parse or path error throws away the partly processed list.
                _CustomButtons = new List<CustomButton>();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the CustomButtonConfiguration to an API file
        /// </summary>
        public static Boolean SetCustomButtonConfiguration(List<CustomButton> _CustomButtons)
        {
            try
            {
                // This overwrites an existing file, and a missing CustomButton folder makes the
                // method return false.
                using (StreamWriter writer = new StreamWriter(s_Path))
                {
                    s_Serializer.Serialize(writer, _CustomButtons);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
