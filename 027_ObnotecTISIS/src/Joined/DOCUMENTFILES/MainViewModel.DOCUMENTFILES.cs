// The PTO document hands the main view model's repository to
// PartFileHelper.ChangeUUID when a template is saved under a new UUID. No repository of the main
// view model stands anywhere in the tree, so the value stays a throwing stand-in.
using System;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The documents' repository (not given).</summary>
        public object Repository
        {
            get { throw new NotSupportedException("The repository of the main view model is not available."); }
        }
    }
}
