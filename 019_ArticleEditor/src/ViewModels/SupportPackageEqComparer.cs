/*
 * Treats two support packages as equal when their info packages share both support number and
 * machine subtype.
 */
using System.Collections.Generic;
using Obnotec.TISIS.Package.Model;

namespace ArticleEditor.ViewModels
{
    public class SupportPackageEqComparer : IEqualityComparer<Obnotec.TISIS.Package.Model.SupportPackage>
    {
        #region Constructors

        public SupportPackageEqComparer()
        {
        }

        #endregion

        #region IEqualityComparer member Imp

        public bool Equals(SupportPackage x, SupportPackage y)
        {
            if (x.InfoPackage.SupportNumber == y.InfoPackage.SupportNumber)
            {
                return (x.InfoPackage.MachineSubType == y.InfoPackage.MachineSubType);
            }

            return false;
        }

        /// <summary>
        /// Hashing on the support number alone agrees with Equals, since equal packages always
        /// share it.
        /// </summary>
        public int GetHashCode(Obnotec.TISIS.Package.Model.SupportPackage obj)
        {
            return obj.InfoPackage.SupportNumber;
        }

        #endregion
    }
}
