/*
 * Describes one variable: a local number, a global number, a double value, a name, a description,
 * a path and a modified flag. The constructors set different subsets of these. Clone copies every
 * member except Modified. Equals compares every member except Modified, so equality and copying
 * agree on which fields count.
 */
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class VariableValue
        : ICloneable, IEquatable<VariableValue>
    {
        private int localNumber;

        private int globalNumber;

        private double value;

        private string name;

        private string description;

        private int path;

        private bool modified;

        /// <summary>
        /// Number, value and path stay 0, Name and Description stay null, and Modified stays false.
        /// </summary>
        public VariableValue()
        {
        }

        /// <summary>
        /// The string members are set to empty rather than null, and GlobalNumber becomes 0.
        /// </summary>
        public VariableValue(int _LocalNumber, double _Value)
        {
            LocalNumber = _LocalNumber;
            Value = _Value;
            Name = string.Empty;
            Description = string.Empty;
            GlobalNumber = 0;
        }

        /// <summary>
        /// Chaining sets GlobalNumber to 0 first, and this body then overwrites it.
        /// </summary>
        public VariableValue(int _LocalNumber, int _GlobalNumber, double _Value)
            : this(_LocalNumber, _Value)
        {
            GlobalNumber = _GlobalNumber;
        }

        /// <summary>
        /// Unlike the two-number constructor, this one leaves Description null, so clones and
        /// equality checks may see null here.
        /// </summary>
        public VariableValue(int _LocalNumber, double _Value, string _VariableName)
        {
            LocalNumber = _LocalNumber;
            Value = _Value;
            Name = _VariableName;
            GlobalNumber = 0;
        }

        public VariableValue(int _LocalNumber, int _GlobalNumber, double _Value, string _VariableName)
            : this(_LocalNumber, _Value, _VariableName)
        {
            GlobalNumber = _GlobalNumber;
        }

        public int LocalNumber
        {
            get
            {
                return localNumber;
            }
            set
            {
                localNumber = value;
            }
        }

        public int GlobalNumber
        {
            get
            {
                return globalNumber;
            }
            set
            {
                globalNumber = value;
            }
        }

        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public int Path
        {
            get
            {
                return path;
            }

            set
            {
                path = value;
            }
        }

        public bool Modified
        {
            get
            {
                return modified;
            }

            set
            {
                modified = value;
            }
        }

        /// <summary>
        /// Modified is not copied, so the clone always starts with Modified false.
        /// </summary>
        public object Clone()
        {
            VariableValue VariableValueClone = new VariableValue();
            VariableValueClone.Value = this.Value;
            VariableValueClone.Name = this.Name;
            VariableValueClone.Path = this.Path;
            VariableValueClone.LocalNumber = this.LocalNumber;
            VariableValueClone.GlobalNumber = this.GlobalNumber;
            VariableValueClone.Description = this.Description;

            return VariableValueClone;
        }

        /// <summary>
        /// Equality ignores Modified, so an edited variable still equals an unedited one with the
        /// same other values.
        /// </summary>
        public bool Equals(VariableValue _Other)
        {
            if (_Other == null)
            {
                return false;
            }
            if (LocalNumber == _Other.LocalNumber)
            {
                // The doubles are compared through object equality, where double.NaN equals NaN
                // and 0.0 equals -0.0.
                if (string.Equals(Value, _Other.Value))
                {
                    // A null description equals another null but not an empty string.
                    if (string.Equals(Description, _Other.Description))
                    {
                        if (Path == _Other.Path)
                        {
                            if (GlobalNumber == _Other.GlobalNumber)
                            {
                                return Name == _Other.Name;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
