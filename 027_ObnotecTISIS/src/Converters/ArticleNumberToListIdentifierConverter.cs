using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Singletons;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// This converter converts an article number to a collection of IdentifierDisplay objects which are used to display tokens identifying the physical supports of the article.
    /// </summary>
    public class ArticleNumberToListIdentifierConverter : IMultiValueConverter
    {
        #region 'IMultiValueConverter' implementation

        /// <summary>
        /// Data Binding -> UI Binding.
        /// Converts the article number to the identifiers of its physical supports.
        /// </summary>
        /// <param name="_Values">the values used to do the conversion
        /// <para>
        /// values used by the conversion :<br></br>
        /// * articleNumber (int)<br></br>
        /// * listPositionNumber (int)<br></br>
        /// * physicalSupportPositionFiles (ObservableCollection&lt;ArticlePhysicalSupportFile&gt;)<br></br>
        /// * physicalSupportPositionBrokenFiles (ObservableCollection&lt;ArticlePhysicalSupportFile&gt;)
        /// </para>
        /// </param>
        /// <param name="_TargetType">not used in this converter</param>
        /// <param name="_Parameter">not used in this converter</param>
        /// <param name="_Culture">not used in this converter</param>
        /// <returns>A collection of IdentifierDisplay objects used to display identifiers of the article</returns>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // List of identifiers displayed by the converter.
            CompositeCollection identifiers = new CompositeCollection();

            // The header entry is always added first, even when the bound values are missing or of
            // the wrong type, so the list is never empty and a failed match shows only this entry.
            identifiers.Add(CreateIdentifierDisplay(ResourceReader.ReadInt32(32760), Localizer.Translate(StringResources.ReadInternedString(77436), ResourceReader.ReadInt32(32764) != 0), (EnumIdentifierDisplayType)ResourceReader.ReadInt32(32768)));

            // Each value is checked with a type pattern before use, so an unset binding or a value
            // of another type ends the conversion quietly with just the header entry instead of
            // throwing.
            object value = _Values[ResourceReader.ReadInt32(32772)];

            if (value is int articleNumber)
            {
                value = _Values[ResourceReader.ReadInt32(32776)];

                if (value is int listPositionNumber)
                {
                    // Both collections must be present; if the broken files collection is not
                    // bound yet, the normal files are not listed either.
                    if (_Values[ResourceReader.ReadInt32(32780)] is ObservableCollection<ArticlePhysicalSupportFile> physicalSupportPositionFiles)
                    {
                        if (_Values[ResourceReader.ReadInt32(32784)] is ObservableCollection<ArticlePhysicalSupportFile> physicalSupportPositionBrokenFiles)
                        {
                            // Position files.

                            IEnumerable<PhysicalSupport> physicalSupportFiles = physicalSupportPositionFiles.Where(_Item => _Item.PhysicalSupport.ArticleNumber == articleNumber).Select(_Item => _Item.PhysicalSupport);

                            // A support is listed only if it belongs to the article and one of its
                            // positions matches the list position. Numbers are sorted in ascending
                            // order within this group only, so all normal entries come before all
                            // broken ones.
                            foreach (int item in physicalSupportFiles.Where(_Item => _Item.Positions.Select(_Position => _Position.Number).Contains(listPositionNumber)).Select(_Item => _Item.Number).OrderBy(_Item => _Item))
                                identifiers.Add(CreateIdentifierDisplay(item, item.ToString(), (EnumIdentifierDisplayType)ResourceReader.ReadInt32(32788)));

                            // Broken position files.

                            IEnumerable<PhysicalSupport> brokenPhysicalSupportFiles = physicalSupportPositionBrokenFiles.Where(_Item => _Item.PhysicalSupport.ArticleNumber == articleNumber).Select(_Item => _Item.PhysicalSupport);

                            // Broken files are added after the normal files with their own display
                            // kind. A support number present in both collections appears twice,
                            // once for each kind.
                            foreach (int item in brokenPhysicalSupportFiles.Where(_Item => _Item.Positions.Select(_Position => _Position.Number).Contains(listPositionNumber)).Select(_Item => _Item.Number).OrderBy(_Item => _Item))
                                identifiers.Add(CreateIdentifierDisplay(item, item.ToString(), (EnumIdentifierDisplayType)ResourceReader.ReadInt32(32792)));
                        }
                    }
                }
            }

            // Returns all identifiers.
            return identifiers;
        }

        /// <summary>
        /// UI Binding -> Data Binding.
        /// <para>
        /// Not supported.
        /// </para>
        /// </summary>
        /// <param name="_Value">the value used to do the conversion</param>
        /// <param name="_TargetTypes">the type to convert to</param>
        /// <param name="_Parameter">The optional parameter to use</param>
        /// <param name="_Culture">The culture infos to use</param>
        /// <returns>Not supported</returns>
        /// <exception cref="NotSupportedException">This method should not be used</exception>
        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture) => throw new NotSupportedException();

        #endregion

        #region Private methods

        /// <summary>
        /// Converts values to an IdentifierDisplay.
        /// </summary>
        /// <param name="_OriginIndex">the start index of the resulting <see cref="IdentifierDisplay"/></param>
        /// <param name="_Letter">the letter of the resulting <see cref="IdentifierDisplay"/></param>
        /// <param name="_DisplayType">the type of the resulting identifier display</param>
        /// <returns>The resulting <see cref="IdentifierDisplay"/></returns>
        static IdentifierDisplay CreateIdentifierDisplay(int _OriginIndex, string _Letter, EnumIdentifierDisplayType _DisplayType)
        {
            // The number is kept as the origin index and its text as the letter, so the entry can
            // be identified by number and shown as text.
            IdentifierDisplay identifierDisplay = new IdentifierDisplay();
            identifierDisplay.OriginIndex = _OriginIndex;
            identifierDisplay.Letter      = _Letter;
            identifierDisplay.DisplayType = _DisplayType;

            return identifierDisplay;
        }

        #endregion
    }
}
