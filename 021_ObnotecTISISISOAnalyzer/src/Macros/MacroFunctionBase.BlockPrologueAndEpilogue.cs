/*
 * Two methods configure a CoolantEnableDisable function, evaluate it against this macro's context,
 * and pass the interpreter results to InterpreterResultSink. The methods differ only in the
 * embedded offsets and string resource they read. Each method first fills the function from
 * embedded data. When StaticHolder0522 returns true for this macro, it may then update the ISO
 * block and append a string resource to it. Both methods read m_SameBlock and overwrite
 * m_NewISOBlock, which are shared with the rest of the class.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Reads offsets 82756 to 82772 and string resource 14291, while EmitBlockEpilogue follows
        /// identical steps with offsets 82776 to 82792 and resource 14298.
        /// </summary>
        protected void EmitBlockPrologue()
        {
            CoolantEnableDisable coolantEnableDisableFunction = SelfHolder056.Call();
            // The function is tied to the block returned by Sentinel52 for this macro before any
            // of its values are set.
            StaticHolder0292.AssignBlock(coolantEnableDisableFunction, Sentinel52.Call(this));
            SingletonHolder029.Apply(coolantEnableDisableFunction, EmbeddedDataReader.ReadInt32(82756));
            StaticHolder1092.Apply(coolantEnableDisableFunction, EmbeddedDataReader.ReadInt32(82760));
            InstanceHolder11311.Apply(coolantEnableDisableFunction, EmbeddedDataReader.ReadInt32(82764));
            Dell.Apply(coolantEnableDisableFunction, EmbeddedDataReader.ReadInt32(82768) != 0);
            if (StaticHolder0522.Call(this))
            {
                // Runs when this is not the same block or when a new ISO block is flagged; in
                // either case m_NewISOBlock is then overwritten from embedded data.
                if (!m_SameBlock || m_NewISOBlock)
                {
                    DefaultHolder14.Apply(SingletonHolder0445.Apply(StaticHolder0272.Call(this)));
                    m_NewISOBlock = EmbeddedDataReader.ReadInt32(82772) != 0;
                }
                // The string resource is applied whenever the outer check passes, even if the
                // guarded step above was skipped.
                SingletonHolder0032.Apply(SingletonHolder0445.Apply(StaticHolder0272.Call(this)), StringResources.ReadString(14291));
            }
            IEnumerable<InterpreterResult> interpreterResult = SingletonHolder018.Apply(coolantEnableDisableFunction, InstanceHolder0392.GetContext(this));
            // A copy is made only when the returned sequence is not already a list, so a lazily
            // produced sequence is enumerated once before reaching the sink.
            IList<InterpreterResult> values = interpreterResult as IList<InterpreterResult> ?? interpreterResult.ToList();
            InterpreterResultSink.Call(this, values);
        }
        protected void EmitBlockEpilogue()
        {
            CoolantEnableDisable coolantEnableDisableFunction = SelfHolder056.Call();
            StaticHolder0292.AssignBlock(coolantEnableDisableFunction, Sentinel52.Call(this));
            SingletonHolder029.Apply(coolantEnableDisableFunction, EmbeddedDataReader.ReadInt32(82776));
            StaticHolder1092.Apply(coolantEnableDisableFunction, EmbeddedDataReader.ReadInt32(82780));
            InstanceHolder11311.Apply(coolantEnableDisableFunction, EmbeddedDataReader.ReadInt32(82784));
            Dell.Apply(coolantEnableDisableFunction, EmbeddedDataReader.ReadInt32(82788) != 0);
            if (StaticHolder0522.Call(this))
            {
                // Same guard as the prologue, with its own embedded flag value.
                if (!m_SameBlock || m_NewISOBlock)
                {
                    DefaultHolder14.Apply(SingletonHolder0445.Apply(StaticHolder0272.Call(this)));
                    m_NewISOBlock = EmbeddedDataReader.ReadInt32(82792) != 0;
                }
                SingletonHolder0032.Apply(SingletonHolder0445.Apply(StaticHolder0272.Call(this)), StringResources.ReadString(14298));
            }
            IEnumerable<InterpreterResult> interpreterResult = SingletonHolder018.Apply(coolantEnableDisableFunction, InstanceHolder0392.GetContext(this));
            IList<InterpreterResult> values = interpreterResult as IList<InterpreterResult> ?? interpreterResult.ToList();
            // As in the prologue, results reach the sink only after the ISO block handling above
            // has run.
            InterpreterResultSink.Call(this, values);
        }
    }
}
