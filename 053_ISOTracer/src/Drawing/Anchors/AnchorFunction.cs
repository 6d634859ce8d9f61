using System;
using System.Collections.Generic;
using ISOTracer.Functions;

namespace ISOTracer.Drawing.Anchors
{
    /// <summary>
    /// Groups a function, its neighbouring functions and the anchor points used to edit it.
    /// </summary>
    internal class AnchorFunction : ICloneable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AnchorFunction()
        {
            Anchors = new List<AnchorPointBase>();
        }

        /// <summary>
        /// Dragged anchor point
        /// </summary>
        public AnchorPointBase DraggedAnchorPoint { get; set; }

        /// <summary>
        /// Previous function
        /// </summary>
        public FunctionBase PreviousFunction { get; set; }

        /// <summary>
        /// Function
        /// </summary>
        public FunctionBase Function { get; set; }

        /// <summary>
        /// Next function
        /// </summary>
        public FunctionBase NextFunction { get; set; }

        /// <summary>
        /// Anchors
        /// </summary>
        public List<AnchorPointBase> Anchors { get; set; }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Clone copies deeply: the dragged point, the function, the neighbouring functions and each anchor
            // are cloned.
            var _Anchors = new AnchorFunction
                                 {
                                     DraggedAnchorPoint = (AnchorPointBase) DraggedAnchorPoint?.Clone(),
                                     PreviousFunction = (FunctionBase) PreviousFunction?.Clone(),
                                     Function = (FunctionBase) Function?.Clone(),
                                     NextFunction = (FunctionBase) NextFunction?.Clone(),
                                     Anchors = new List<AnchorPointBase>()
                                 };
            Anchors.ForEach(_A => { _Anchors.Anchors.Add((AnchorPointBase) _A.Clone()); });
            return _Anchors;
        }
    }
}
