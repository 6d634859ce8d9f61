/*
 * Reads and writes application option flags by option, either as an EnumApplicationOption or by
 * its name. Reads go through SingletonHolder0353.Get and writes through ValueHolder007.Set, so the
 * getter and setter use different holders.
 */
using Singletons;
namespace Obnotec.TISIS.Right
{
    public class RightManagerIndexer
    {
        #region constructors

        public RightManagerIndexer()
            : base()
        {
        }

        #endregion

        #region accessors

        public bool this[EnumApplicationOption _Option]
        {
            get
            {
                return SingletonHolder0353.Get(_Option);
            }

            set
            {
                ValueHolder007.Set(_Option, value);
            }
        }

        public bool this[string _Option]
        {
            get
            {
                // The name is parsed into EnumApplicationOption before the lookup, and a flag read
                // from resources is passed to the parse call; the setter reads its flag from a
                // different resource entry.
                return SingletonHolder0353.Get((EnumApplicationOption)SingletonHolder10320.Parse(QuartzCell.GetTypeFromHandle2(typeof(EnumApplicationOption).TypeHandle), _Option, ResourceReader.ReadInt32(2072) != 0));
            }

            set
            {
                ValueHolder007.Set((EnumApplicationOption)SingletonHolder10320.Parse(QuartzCell.GetTypeFromHandle2(typeof(EnumApplicationOption).TypeHandle), _Option, ResourceReader.ReadInt32(2076) != 0), value);
            }
        }

        #endregion
    }
}
