/*
 * Pairs an enum value with its localized text; the collection is a plain list that holds any
 * number of such pairs.
 */
using System;
using System.Collections.Generic;
namespace Obnotec.TISIS.Localization.Data
{

    public class EnumLocalizedString
    {
        public EnumLocalizedString()
        { }

        public Enum EnumValue { get; set; }
        public string LocalizedString { get; set; }

    }

    public class EnumLocalizedStringCollection : List<EnumLocalizedString>
    {

        public EnumLocalizedStringCollection()
          : base()
        {   
        }
    }
}
