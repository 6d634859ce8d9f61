namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>Compensation flag of a movement under the name the analyzer's functions use.</summary>
    public abstract partial class Movement
    {
        /// <summary>The movement is radius-compensated (<see cref="ToolCompensation"/> is not <see cref="EnumToolCompensation.None"/>); clearing it sets it to None.</summary>
        public bool IsToolCompensationOn
        {
            get { return this.ToolCompensation != EnumToolCompensation.None; }
            set
            {
                if (!value)
                {
                    this.ToolCompensation = EnumToolCompensation.None;
                }
            }
        }
    }
}
