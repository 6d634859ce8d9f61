///-------------------------------------------------------------------------------------------------
/// file:	Data/MultipleThreadingData.cs
///
/// summary:	Implements the multiple threading data class
///-------------------------------------------------------------------------------------------------
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// A multiple threading data.
    /// </summary>
    public class MultipleThreadingData : FunctionData
    {
        #region Fields

        /// <summary>
        /// The number finishing pass
        /// </summary>
        private int numFinishingPass;

        /// <summary>
        /// The chamfering value
        /// </summary>
        private int chamferingValue;

        /// <summary>
        /// The tool angle
        /// </summary>
        private int toolAngle;

        /// <summary>
        /// The minimum depth cut
        /// </summary>
        private int minimumDepthCut;


        /// <summary>
        /// The finishing allowance
        /// </summary>
        private Double finishingAllowance;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Number of fishing passes when threading.
        /// </summary>
        ///
        /// <value>
        /// The finishing pass number.
        /// </value>
        public int FinishingPassNumber
        {
            get { return this.numFinishingPass; }
            set { this.numFinishingPass = value; }
        }

        /// <summary>
        /// Gets or sets Chamfering value of the threading (in 100th mm).
        /// </summary>
        ///
        /// <value>
        /// The chamfering value.
        /// </value>
        public int ChamferingValue
        {
            get { return this.chamferingValue; }
            set { this.chamferingValue = value; }
        }

        /// <summary>
        /// Gets or sets Angle of the tool when threading.
        /// </summary>
        ///
        /// <value>
        /// The tool angle.
        /// </value>
        public int ToolAngle
        {
            get { return this.toolAngle; }
            set { this.toolAngle = value; }
        }

        /// <summary>
        /// Gets or sets Minimum depth cut when threading.
        /// </summary>
        ///
        /// <value>
        /// The minimum depth cut.
        /// </value>
        public int MinimumDepthCut
        {
            get { return this.minimumDepthCut; }
            set { this.minimumDepthCut = value; }
        }

        /// <summary>
        /// Gets or sets Finishing allowance for the threading (in mm).
        /// </summary>
        ///
        /// <value>
        /// The finishing allowance.
        /// </value>
        public Double FinishingAllowance
        {
            get { return this.finishingAllowance; }
            set { this.finishingAllowance = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MultipleThreadingData"/> class.
        /// </summary>
        ///
        /// <remarks>
        /// If this object is being deserialized, we need to call the constructor explicitly:
        /// http://social.msdn.microsoft.com/Forums/en/csharpgeneral/thread/9d28a480-01db-43e0-8de8-99dfa209b3b1
        /// </remarks>
        public MultipleThreadingData()
        {
            //If this object is being deserialized, we need to call the constructor explicitly:
            //http://social.msdn.microsoft.com/Forums/en/csharpgeneral/thread/9d28a480-01db-43e0-8de8-99dfa209b3b1

            this.FinishingPassNumber = ResourcesTextsUtility.GetInteger(Global.TextKeys.MultipleThreadingData_Finishingpasses);
            // Each default is read from a resource text under its own key, so changing a default
            // means changing that text, not this code.
            this.ChamferingValue = ResourcesTextsUtility.GetInteger(Global.TextKeys.MultipleThreadingData_ChamferingValue);
            this.ToolAngle = ResourcesTextsUtility.GetInteger(Global.TextKeys.MultipleThreadingData_ToolAngle);
            // MinimumDepthCut is read from the key named for the finishing value, not one named
            // for the depth cut; the key names and the properties do not line up one to one here.
            this.MinimumDepthCut = ResourcesTextsUtility.GetInteger(Global.TextKeys.MultipleThreadingData_Finishingvalue);
            // FinishingAllowance is a Double and so is read with GetDouble, while the other four
            // defaults are integers read with GetInteger.
            this.FinishingAllowance = ResourcesTextsUtility.GetDouble(Global.TextKeys.MultipleThreadingData_Numberofpasses);
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        ///
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            MultipleThreadingData clone;

            // The clone starts from the constructor, so the resource defaults are read first and
            // then overwritten by the copied values below.
            clone = new MultipleThreadingData();
            // All five settings are copied, so a setting added to this class must also be copied
            // here or the clone keeps the resource default.
            clone.FinishingPassNumber = this.FinishingPassNumber;
            clone.ChamferingValue = this.ChamferingValue;
            clone.ToolAngle = this.ToolAngle;
            clone.MinimumDepthCut = this.MinimumDepthCut;
            clone.FinishingAllowance = this.FinishingAllowance;

            // The copy is typed as object because Clone overrides the base member; callers have to
            // cast it back to MultipleThreadingData.
            return clone;
        }
        #endregion
    }
}
