/*
 * Holds the outcome of one post-processing run: a program number, an ISO file number, a threading
 * table number, nested corrector data, post-processor codes keyed by int, and a list of
 * ISOAnalyzerException errors. The constructor makes six holder calls. Each call passes this
 * instance and a value matching one field's type: fresh empty collections, or Int32 values read
 * from EmbeddedResourceReader. The properties then expose each field directly, with no checks.
 */
namespace TISIS.Generator.Data {
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
    
    
    public partial class PostProcessorResult {
        
        private short progNumber;
        
        private short numberIsoFile;
        
        /// <summary>
        /// Two int keys lead to a list of CorrectorInformation entries. The constructor creates
        /// only the outer dictionary, so callers must add the inner dictionaries and lists before
        /// use.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<CorrectorInformation>>> correctorInformations;
        
        private int threadingTableNumber;
        
        private System.Collections.Generic.Dictionary<int, PostProcessorCode> postProcessorCodes;
        
        /// <summary>
        /// Being a list, it can collect several exceptions for one result.
        /// </summary>
        private System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException> errors;
        
        public PostProcessorResult() {
            App.Holders.SingletonHolder1142.c787f7b251899d585cad378cbbc13adb0(this, new System.Collections.Generic.Dictionary<int, PostProcessorCode>());
            App.Holders.SingletonHolder014.c787f7b251899d585cad378cbbc13adb0(this, new System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException>());
            // The three embedded Int32 values sit at consecutive 4-byte offsets 2936, 2940 and
            // 2944.
            App.Holders.InstanceHolderEleven.c787f7b251899d585cad378cbbc13adb0(this, App.Holders.EmbeddedResourceReader.ReadInt32(2936));
            // Casting to short keeps only the low 16 bits, so a stored 70000 would become 4464.
            App.Holders.SelfHolder064.c787f7b251899d585cad378cbbc13adb0(this, ((short)(App.Holders.EmbeddedResourceReader.ReadInt32(2940))));
            App.Holders.InstanceHolderThree.c787f7b251899d585cad378cbbc13adb0(this, ((short)(App.Holders.EmbeddedResourceReader.ReadInt32(2944))));
            App.Holders.SingletonHolder049.c787f7b251899d585cad378cbbc13adb0(this, new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<CorrectorInformation>>>());
        }
        
        public short ProgNumber {
            get {
                return progNumber;
            }
            set {
                progNumber = value;
            }
        }
        
        public short NumberISOFile {
            get {
                return numberIsoFile;
            }
            set {
                numberIsoFile = value;
            }
        }
        
        /// <summary>
        /// Getters hand out the live collection, so a change made through it is seen by every user
        /// of this object. Setters replace the reference and accept null.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<CorrectorInformation>>> CorrectorInformations {
            get {
                return correctorInformations;
            }
            set {
                correctorInformations = value;
            }
        }
        
        public int ThreadingTableNumber {
            get {
                return threadingTableNumber;
            }
            set {
                threadingTableNumber = value;
            }
        }
        
        public System.Collections.Generic.Dictionary<int, PostProcessorCode> PostProcessorCodes {
            get {
                return postProcessorCodes;
            }
            set {
                postProcessorCodes = value;
            }
        }
        
        public System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException> Errors {
            get {
                return errors;
            }
            set {
                errors = value;
            }
        }
    }
}
