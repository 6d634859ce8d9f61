// Stand-in for the machine-simulation engine's axes: a translation along, or a rotation about,
// a direction, with limits, picking state and a spindle mode.
using System;
using MeldeRix;

namespace MachineSimulation.MachineModel
{
    public enum AxisType
    {
        Translation
    }

    public enum SpindleState
    {
        NotSpindle,
        Rotating
    }

    public class AxisNode : MachineItemNode
    {
        private bool canBePicked = true;
        private bool picked;

        public AxisNode(int uniqueId, string id, AxisType type, Vectorf axis, float minValue, float maxValue)
            : base(uniqueId, id)
        {
            Id = id;
            Type = type;
            Axis = axis;
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public string Id { get; private set; }

        public AxisType Type { get; private set; }

        /// <summary>Direction of the axis (its length is one axis unit).</summary>
        public Vectorf Axis { get; private set; }

        public float MinValue { get; set; }

        public float MaxValue { get; set; }

        public float Value { get; internal set; }

        public Simulator Simulator { get; internal set; }

        public bool CanBeTurningSpindle { get; set; }

        public SpindleState SpindleState { get; private set; }

        /// <summary>The axis is coupled to another one and cannot be moved on its own.</summary>
        public bool IsLinked { get; set; }

        public bool CanBePicked
        {
            get { return canBePicked; }
        }

        public bool Picked
        {
            get { return picked; }
            set
            {
                picked = value;
                OnPropertyChanged("Picked");
            }
        }

        public void DisablePicking()
        {
            canBePicked = false;
        }

        public void EnablePicking()
        {
            canBePicked = true;
        }

        public void SetSpindleMode(SpindleState state)
        {
            if (state == SpindleState.Rotating && !CanBeTurningSpindle)
            {
                throw new InvalidOperationException("Axis '" + Id + "' cannot turn as a spindle.");
            }
            SpindleState = state;
        }

        /// <summary>The node's transformation followed by the axis motion (translation only for linear axes).</summary>
        protected override TransformationMatrixManaged LocalTransformation
        {
            get
            {
                if (Type != AxisType.Translation)
                {
                    return LocalMatrix;
                }
                return LocalMatrix * TransformationMatrixManaged.Create3dTranslation(Value * Axis);
            }
        }
    }
}
