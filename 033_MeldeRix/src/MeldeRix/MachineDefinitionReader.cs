using System;
using System.Collections.Generic;

namespace MeldeRix
{
    /// <summary>
    /// Reads a machine definition file (kinematics, dynamics and post definitions). The file is
    /// parsed and interpreted by the kernel, so reading and every result go to the kernel.
    /// </summary>
    public class MachineDefinitionReader
    {
        private readonly string fileName;
        private readonly bool loadPostDefinitions;
        private readonly bool loadGeometry;

        /// <summary>The file name and the two flags are handed to the kernel reader as given.</summary>
        public MachineDefinitionReader(string fileName, bool loadPostDefinitions, bool loadGeometry)
        {
            this.fileName = fileName;
            this.loadPostDefinitions = loadPostDefinitions;
            this.loadGeometry = loadGeometry;
        }

        public void Read()
        {
            throw CamKernel.Kernel.Unavailable("MachineDefinitionReader.Read");
        }

        public MachineDynamics GetMachineDynamics()
        {
            throw CamKernel.Kernel.Unavailable("MachineDefinitionReader.GetMachineDynamics");
        }

        public PostDefinitionContainer GetAllDefinitions()
        {
            throw CamKernel.Kernel.Unavailable("MachineDefinitionReader.GetAllDefinitions");
        }

        public string GetWorkpieceName()
        {
            throw CamKernel.Kernel.Unavailable("MachineDefinitionReader.GetWorkpieceName");
        }

        public string GetToolName()
        {
            throw CamKernel.Kernel.Unavailable("MachineDefinitionReader.GetToolName");
        }

        /// <summary>Transformation of the parent of the named machine component in the given file.</summary>
        public static TransformationMatrixd GetParentTransform(string fileName, string componentName)
        {
            throw CamKernel.Kernel.Unavailable("MachineDefinitionReader.GetParentTransform");
        }
    }

    /// <summary>Dynamic limits of a machine (feeds, accelerations) as read from its definition.</summary>
    public class MachineDynamics
    {
        internal MachineDynamics()
        {
        }
    }

    /// <summary>The post definitions of a machine definition file, by ID.</summary>
    public class PostDefinitionContainer
    {
        internal PostDefinitionContainer()
        {
        }

        public List<string> GetAvailablePostDefinitionsIDs()
        {
            throw CamKernel.Kernel.Unavailable("PostDefinitionContainer.GetAvailablePostDefinitionsIDs");
        }

        public PostDefinition GetPostDefinition(string id)
        {
            throw CamKernel.Kernel.Unavailable("PostDefinitionContainer.GetPostDefinition");
        }
    }

    /// <summary>One post definition: the machine it posts for and its controller settings.</summary>
    public class PostDefinition
    {
        internal PostDefinition()
        {
        }

        public MachineDefinition GetMachDef()
        {
            throw CamKernel.Kernel.Unavailable("PostDefinition.GetMachDef");
        }
    }
}
