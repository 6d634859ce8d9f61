namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the function classes read the active tool declared in ActiveToolValue.cs.
    /// </summary>
    public partial class ActiveToolValue
    {
        /// <summary><see cref="ActiveToolNumber"/> under the name the functions use.</summary>
        public int ToolNumber
        {
            get { return this.ActiveToolNumber; }
            set { this.ActiveToolNumber = value; }
        }

        /// <summary>Geometry of the active tool (<see cref="ActiveGeometry"/>).</summary>
        public int ToolParameter
        {
            get { return this.ActiveGeometry; }
            set { this.ActiveGeometry = value; }
        }

        /// <summary><see cref="ActiveToolNumber"/> under the name the functions use.</summary>
        public int Number
        {
            get { return this.ActiveToolNumber; }
            set { this.ActiveToolNumber = value; }
        }

        /// <summary>Corrector (geometry) of the active tool (<see cref="ActiveGeometry"/>).</summary>
        public int Corrector
        {
            get { return this.ActiveGeometry; }
            set { this.ActiveGeometry = value; }
        }

        /// <summary><see cref="ActiveToolNumber"/> under the name the functions use.</summary>
        public int NumberOfTool
        {
            get { return this.ActiveToolNumber; }
        }

        /// <summary>Sets <see cref="ActiveToolNumber"/>.</summary>
        public void SetNumberOfTool(int _ToolNumber)
        {
            this.ActiveToolNumber = _ToolNumber;
        }

        /// <summary><see cref="ActiveGeometry"/> under the name the functions use.</summary>
        public int GeometryNumber
        {
            get { return this.ActiveGeometry; }
        }

        /// <summary>Sets <see cref="ActiveGeometry"/>.</summary>
        public void SetGeometryNumber(int _GeometryNumber)
        {
            this.ActiveGeometry = _GeometryNumber;
        }
    }
}
