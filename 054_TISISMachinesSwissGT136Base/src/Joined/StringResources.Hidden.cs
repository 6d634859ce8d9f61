// Stand-in for the product's string resource classes (Obnotec.TISIS.Common.StringResources:
// StringTISIS, StringLocation, StringPositions, StringConstant), which are not part of the source:
// every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.Common.StringResources
{
    internal static class StringTISIS
    {
        private static string Hidden => throw new NotSupportedException("StringTISIS: the value is not available.");

        internal static string C => Hidden;
        internal static string CS => Hidden;
        internal static string SPINDLE1 => Hidden;
        internal static string SPINDLE2 => Hidden;
        internal static string SPINDLE3 => Hidden;
        internal static string SPINDLE4 => Hidden;
        internal static string U => Hidden;
        internal static string V => Hidden;
        internal static string W => Hidden;
        internal static string X => Hidden;
        internal static string X2 => Hidden;
        internal static string Xs => Hidden;
    }

    internal static class StringLocation
    {
        private static string Hidden => throw new NotSupportedException("StringLocation: the value is not available.");

        internal static string AXBETWEENSLIDE => Hidden;
        internal static string CONSTRUCTION => Hidden;
        internal static string CONSTRUCTIONDESCRIPTION => Hidden;
        internal static string DISTANCEXBETWEENSLIDES => Hidden;
        internal static string DISTANCEXBETWEENSLIDESDESCRIPTION => Hidden;
        internal static string DISTANCEXSL1SL2HOME => Hidden;
        internal static string DISTANCEXSL1SL2HOMEDESCRIPTION => Hidden;
        internal static string DISTANCEXSP2XSL3 => Hidden;
        internal static string DISTANCEXSP2XSL3DESCRIPTION => Hidden;
        internal static string DISTANCEXSP2XSL3HOME => Hidden;
        internal static string DISTANCEXSP2XSL3HOMEDESCRIPTION => Hidden;
        internal static string DISTANCEXSP3XSL3 => Hidden;
        internal static string DISTANCEXSP3XSL3DESCRIPTION => Hidden;
        internal static string DISTANCEXSP3XSL3HOME => Hidden;
        internal static string DISTANCEXSP3XSL3HOMEDESCRIPTION => Hidden;
        internal static string DISTANCEXSP5SL3DISENGAGED => Hidden;
        internal static string DISTANCEXSP5SL3DISENGAGEDDESCRIPTION => Hidden;
        internal static string LOADINGTABLE => Hidden;
        internal static string LOADINGTABLEDESCRIPTION => Hidden;
        internal static string SIPCTAB1 => Hidden;
        internal static string SIPCTAB1DESCRIPTION => Hidden;
        internal static string SIPCTAB2 => Hidden;
        internal static string SIPCTAB2DESCRIPTION => Hidden;
        internal static string SLID1 => Hidden;
        internal static string SLID1DESCRIPTION => Hidden;
        internal static string SLID4_5 => Hidden;
        internal static string SLID4_5DESCRIPTION => Hidden;
        internal static string SPAXSLIDE => Hidden;
        internal static string SUBSPINDLECONSTRUCTION => Hidden;
        internal static string SUBSPINDLECONSTRUCTIONDESCRIPTION => Hidden;
        internal static string UNLOADINGTABLE => Hidden;
        internal static string UNLOADINGTABLEDESCRIPTION => Hidden;
    }

    internal static class StringPositions
    {
        private static string Hidden => throw new NotSupportedException("StringPositions: the value is not available.");

        internal static string POSITION01 => Hidden;
        internal static string POSITION02 => Hidden;
        internal static string POSITION03 => Hidden;
        internal static string POSITION04 => Hidden;
        internal static string POSITION05 => Hidden;
        internal static string POSITION06 => Hidden;
        internal static string POSITION07 => Hidden;
        internal static string POSITION08 => Hidden;
        internal static string POSITION09 => Hidden;
        internal static string POSITION10 => Hidden;
        internal static string POSITION11 => Hidden;
        internal static string POSITION12 => Hidden;
        internal static string POSITION13 => Hidden;
        internal static string POSITION14 => Hidden;
        internal static string POSITION15 => Hidden;
    }

    internal static class StringConstant
    {
        private static string Hidden => throw new NotSupportedException("StringConstant: the value is not available.");

        internal static string GCodeGoto => Hidden;
    }
}
