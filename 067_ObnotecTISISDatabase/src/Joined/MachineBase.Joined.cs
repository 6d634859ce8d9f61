using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// MachineBase members the catalogue (DatabaseManager) and MachineBase itself call under names
    /// the class does not declare.
    /// </summary>
    public abstract partial class MachineBase
    {
        /// <summary>The catalogue sets the merged positions (SetPositions).</summary>
        internal void setPositions(IList<Position> _Positions)
        {
            SetPositions(_Positions);
        }

        /// <summary>
        /// Links the merged data: each position to its tool system and each tool system to its
        /// positions.
        /// </summary>
        internal void setLinkedData()
        {
            InitializeToolSystemsAndPositions();
        }

        /// <summary>
        /// Called by the catalogue after the merged collections are set and before they are
        /// linked; a machine that derives further data from them overrides it.
        /// </summary>
        protected internal virtual void setExtraData()
        {
        }

        /// <summary>
        /// Called by the catalogue after the merged data is linked; a machine that fills defaults
        /// from it overrides it.
        /// </summary>
        protected internal virtual void setDefaultData()
        {
        }

        /// <summary>The pilot point changed: the machine geometry changed.</summary>
        protected virtual void UpdatePilotPoint()
        {
            OnMachineGeometryChanged();
        }

        /// <summary>
        /// Builds the analyzer's machine definition of this machine: channels with their axes,
        /// spindles and positions, tool systems, M codes, variables and the motion settings. The
        /// per-tool geometry is not computed here (SetGeometry is left out of the build), so the
        /// tool articles and the configuration add nothing to it.
        /// </summary>
        public MachineDefinition InitializeMachineDefinitionStructure(IEnumerable<ToolArticle> _ToolArticles, IsoAnalyzerConfig _Config)
        {
            InitializeToolSystemsAndPositions();
            MachineDefinition machineDefinition = InitializeAxesSpindlesMachineDefinition();

            foreach (ToolSystem toolSystem in ToolSystems)
            {
                machineDefinition.ToolSystemInformations.Add(new ToolSystemInformation
                {
                    Identifier = toolSystem.Identifier,
                    PathNumber = toolSystem.PathNumber,
                    Turret = toolSystem.Turret,
                    RotaryAxisUsualNameTurret = toolSystem.RotaryAxisUsualNameTurret,
                    FirstPosition = toolSystem.FirstPosition,
                    NumberPosition = toolSystem.NumberPosition
                });
            }

            machineDefinition.MachineConfigurationRules = MachineConfigurationRules;
            machineDefinition.TestCompatibilityResources = TestCompatibilityResources;
            machineDefinition.TableSamplingTime = TableSamplingTime;
            machineDefinition.Acceleration = Acceleration;
            machineDefinition.SuperExactStopAcceleration = SuperExactStopAcceleration;
            machineDefinition.MaxAngularAcceleration = MaxAngularAcceleration;
            machineDefinition.MaxAngularSpeed = MaxAngularSpeed;
            machineDefinition.ChordToleranceContinuousMode = ChordToleranceContinuousMode;
            machineDefinition.ToleranceContinuousMode = ToleranceContinuousMode;
            machineDefinition.MaxiAngleContinuousMode = MaximalAngleContinuousMode;
            machineDefinition.DefaultWorkingDiameter = DefaultWorkingDiameterCAxis;
            machineDefinition.ToolCallTime = ToolCallTime;
            machineDefinition.ACBPlusFunctionPossibleAxes = ACBPlusFunctionPossibleAxes.ToList();
            machineDefinition.MCodes = MCodes;
            machineDefinition.MachineVariables = MachineVariables;
            machineDefinition.ParallelizableFunctions = Parallelizable;
            machineDefinition.ThreadingTable = ThreadingTable;
            machineDefinition.PtoPostProcessor = PostProcessor == EnumPostProcessor.PtoOutput;
            machineDefinition.WithoutToolArticle = WithoutToolArticle;
            machineDefinition.MachineTreeFileName = MachineTreeFileName;
            machineDefinition.PilotPointFirstCoordinate = PilotPointFirstCoordinate;
            machineDefinition.PilotPointSecondCoordinate = PilotPointSecondCoordinate;

            return machineDefinition;
        }
    }
}
