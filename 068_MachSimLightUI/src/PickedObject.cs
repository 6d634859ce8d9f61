using MeldeRix;
using MachineSimulation.MachineModel;
namespace MachSimLightUI
{
	/// <summary>
	/// This class represents an object which has been selected to be translated, i.e. an axis or a workpiece.
	/// </summary>
	class PickedObject
	{
		/// <summary>
		/// Initializes an instance of the Picked object class.
		/// </summary>
		/// <param name="axis">The axis node that was selected to be translated</param>
		/// <param name="startPoint">A point in 3D space that represents the first place this translation was used</param>
		/// <param name="depthBufferZ">The Z value that was selected.</param>
		internal PickedObject(AxisNode axis, Vectorf startPoint, float depthBufferZ)
		{
			this.AxisNode = axis;
			//Take the axis offset and apply the global translation to get the exact position of the axis
			TransformationMatrixManaged axisOffset = TransformationMatrixManaged.Create3dTranslation(axis.Axis);
			TransformationMatrixManaged parentMatrix = this.AxisNode.Parent.GlobalMatrix;
			TransformationMatrixManaged totalMatrix = parentMatrix * axisOffset;

			// Subtracting the parent's own translation leaves only the axis direction in global
			// space. For example, a parent at (10,0,0) rotated so that a local (1,0,0) axis gives
			// a total of (10,1,0) yields Axis (0,1,0).
			this.Axis = new Vectorf(totalMatrix[0, 3] - parentMatrix[0, 3], totalMatrix[1, 3] - parentMatrix[1, 3], totalMatrix[2, 3] - parentMatrix[2, 3]);

			// The axis value at pick time, kept as the base for the drag.
			this.StartValue = axis.Value;
			this.DepthBufferZ = depthBufferZ;
			this.StartPoint = startPoint;
		}

		/// <summary>
		/// Represents the translation axis
		/// </summary>
		internal Vectorf Axis { get; private set; }
		/// <summary>
		/// Represents the translation type
		/// </summary>
		internal AxisType AxisType  { get { return this.AxisNode.Type; } }
		/// <summary>
		/// Represents the initial 3D point that was picked
		/// </summary>
		internal Vectorf StartPoint { get; private set; }
		/// <summary>
		///  Gets the Z value that was selected.
		/// </summary>
		internal float DepthBufferZ { get; private set; }
		/// <summary>
		/// Gets the starting value of the translation axis.
		/// </summary>
		internal float StartValue { get; private set; }
		/// <summary>
		/// Gets or sets the current 3d mouse position that is intersecting with the translation line.
		/// </summary>
		internal Vectorf IntersectionPoint { get; set; }
		/// <summary>
		/// Gets the current 3d mouse position.
		/// </summary>
		internal Vectorf CurrentMousePos { get; set; }
		/// <summary>
		/// Gets or sets the AxisNode.
		/// </summary>
		internal AxisNode AxisNode { get; private set; }
		/// <summary>
		/// Reset the picked flag on the axis.
		/// </summary>
		internal void Drop()
		{
			// The node must have a parent when constructed, because its global matrix is read
			// there.
			this.AxisNode.Picked = false;
		}
	}
}
