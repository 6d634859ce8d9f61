/*
 * Keeps a running total of a table channel's size. The constructor seeds it from the Int32 at
 * resource offset 3004. Each Add method adds one further Int32 from EmbeddedResourceReader, at
 * offsets 2948 through 3000 in steps of 4. Callers invoke an Add method once per entry of that
 * kind and read TableChannelSize at the end. Since only addition is done, call order does not
 * change the result.
 */
namespace TISIS.Generator.Data {
    using System.Diagnostics.CodeAnalysis;
    
    
    public class TableChannelSizePto {
        
        /// <summary>
        /// Only the Add methods change it; there is no setter or reset, so a new instance is needed
        /// to start over.
        /// </summary>
        private int tableChannelSize;
        
        public TableChannelSizePto() {
            // Each construction rereads the seed from the shared resource bytes.
            this.tableChannelSize = App.Holders.EmbeddedResourceReader.ReadInt32(3004);
        }
        
        public int TableChannelSize {
            get {
                return this.tableChannelSize;
            }
        }
        
        public void AddHeaderTableSize() {
            // Calling this twice adds the header size twice. For example, a seed of 8 and an entry
            // of 24 give 32 after one call and 56 after two.
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2948));
        }
        
        public void AddAxisSpindleMotionSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2952));
        }
        
        public void AddStartThreadingSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2956));
        }
        
        public void AddSopThreadingSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2960));
        }
        
        public void AddStartSpindleSynchronizationSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2964));
        }
        
        /// <summary>
        /// Each Add method reads its own 4-byte slot, 4 bytes past the slot of the method above it.
        /// </summary>
        public void AddStartSpindleFexibleRationSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2968));
        }
        
        public void AddStopSpindleSynchronizationSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2972));
        }
        
        public void AddStartContouringControlSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2976));
        }
        
        public void AddStopContourningControlSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2980));
        }
        
        public void AddStartPolygonControlSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2984));
        }
        
        public void AddAuxiliaryFunctionSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2988));
        }
        
        public void AddStopPolygonControlSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2992));
        }
        
        public void AddStartSloControlSize() {
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(2996));
        }
        
        public void AddStopSloControlSize() {
            // The last slot, 3000, ends just before the seed at 3004, so the fifteen values fill
            // one unbroken run of 60 bytes.
            this.tableChannelSize = (this.tableChannelSize + App.Holders.EmbeddedResourceReader.ReadInt32(3000));
        }
    }
}
