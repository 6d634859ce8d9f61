/*
 * Holds one language assistant entry: an integer path, a code string, a numeric value, a localized
 * description and the interpretable function tied to it. As a mutable struct it is copied on
 * assignment, so setting a property on a copy leaves the original unchanged.
 */
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language {
    public partial struct ISOAssistantData {
        private int m_Path;
        private string m_Code;
        private double m_Number;
        private string m_LocalizedDescription;
        private IInterpretableFunction m_Function;

        public ISOAssistantData(int _Path, string _Code, double _Number, string _LocalizedDescription, IInterpretableFunction _Function) {
            // Assigning default first zeroes every field, so the struct is fully initialized
            // before the parameters are copied in.
            this = default;
            this.m_Path = _Path;
            this.m_Code = _Code;
            this.m_Number = _Number;
            this.m_LocalizedDescription = _LocalizedDescription;
            this.m_Function = _Function;
        }

        public int Path {
            get {
                return this.m_Path;
            }
            set {
                this.m_Path = value;
            }
        }

        public string Code {
            get {
                return this.m_Code;
            }
            set {
                this.m_Code = value;
            }
        }

        public double Number {
            get {
                return this.m_Number;
            }
            set {
                this.m_Number = value;
            }
        }

        public string LocalizedDescription {
            get {
                return this.m_LocalizedDescription;
            }
            set {
                this.m_LocalizedDescription = value;
            }
        }

        public IInterpretableFunction Function {
            get {
                return this.m_Function;
            }
            set {
                this.m_Function = value;
            }
        }

        public override string ToString() {
            // Only Path and Number appear. For example, Path 4 and Number 2.5 give
            // "ISOAssistantData: 4 2.5", with the double formatted under the current culture.
            return string.Format("ISOAssistantData: {0} {1}", this.Path, Number);
        }
    }
}
