/*
 * Wraps a token-layer CodeElement together with a Processed flag, so the syntax analyzer can mark
 * which elements it has already handled; both values are plain read-write properties with no
 * checks.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data {
    public partial class SyntaxAnalyserCodeElement {
        private CodeElement m_CodeElement;
        private bool m_Processed;

        public SyntaxAnalyserCodeElement()
            : base() {
            this.m_CodeElement = default;
            // Every new wrapper begins unprocessed, whatever element is assigned to it later.
            this.m_Processed = false;
        }

        public CodeElement CodeElement {
            get {
                return this.m_CodeElement;
            }
            set {
                this.m_CodeElement = value;
            }
        }

        public bool Processed {
            get {
                return this.m_Processed;
            }
            set {
                this.m_Processed = value;
            }
        }
    }
}
