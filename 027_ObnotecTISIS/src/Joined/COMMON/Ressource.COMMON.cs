// Ressource: the edition view's packed resource table (property names, image URIs, texts and the dongle
// resource ESecEditTime handed to the dongle check). Its values are hidden: every read throws
// NotSupportedException, so the dongle check never gets a resource and stays closed.
using System;

namespace Obnotec.TISIS.Views.EditionView
{
    internal static class Ressource
    {
        public static string ESecEditTime { get { throw NotAvailable("ESecEditTime"); } }
        public static string EditionMainView_EditionMainView_Document { get { throw NotAvailable("EditionMainView_EditionMainView_Document"); } }
        public static string EditionMainView_ImageSelected_EditionViewDataIconSel { get { throw NotAvailable("EditionMainView_ImageSelected_EditionViewDataIconSel"); } }
        public static string EditionMainView_Image_EditionViewDataIcon { get { throw NotAvailable("EditionMainView_Image_EditionViewDataIcon"); } }
        public static string EditionMainView_IsSelected_MachineIsFree { get { throw NotAvailable("EditionMainView_IsSelected_MachineIsFree"); } }
        public static string EditionMainView_ShowFindDialog__in_the_View_mode_ { get { throw NotAvailable("EditionMainView_ShowFindDialog__in_the_View_mode_"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}
