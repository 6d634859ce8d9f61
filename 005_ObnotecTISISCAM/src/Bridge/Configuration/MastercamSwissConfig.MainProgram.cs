// The configuration the edition view builds for a project (functions per channel,
// operations to remove, to edit and to disable): the one MastercamSwissConfigFactory.Create builds.
// That factory is left out of this part's build (see the csproj): until it builds, this throws.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    public partial class MastercamSwissConfig
    {
        /// <summary>The configuration MastercamSwissConfigFactory.Create builds from the project.</summary>
        public MastercamSwissConfig(Obnotec.TISIS.CAM.Project.CAMProject _Project, IDictionary<int, IList<IFunction>> _Functions, IList<int> _OperationsToRemove, IList<int> _OperationsToEdit, IList<int> _OperationsToDisable)
            : this()
        {
            throw new NotSupportedException("MastercamSwissConfig(project, ...): MastercamSwissConfigFactory, which builds it, is left out of the build.");
        }
    }
}
