// Draft test for 021, the G920 axis-using cycles of the Swiss and Evo DECO families (src/Cycles/G920_AxesUsing.cs on
// G920_AxesUsingBase.cs; joins in src/Joined/AxesUsingCycles/). The spindle test is the one step of the families the base's
// InterpreteFunction calls; it is run on the material spindle as the S parameter stores it (m_MaterialSpindle).
// InterpreteFunction itself reads hidden strings and keys first, CalculateShifting needs the interpretation data
// (WindowsBase, absent on Linux) or reads an undetermined machine setting, and SearchCurrentSpindleTool registers
// with G103, whose target is not determined, so no path through them runs here.
using System.Reflection;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Xunit;

namespace TISIS.Tests
{
    public class G920AxesUsingTests
    {
        [Theory]
        [InlineData(0, false)]
        [InlineData(1, true)]
        [InlineData(2, true)]
        [InlineData(3, false)]
        public void TestMaterialSpindle_PassesOnlySpindles1And2(int _MaterialSpindle, bool _Expected)
        {
            foreach (G920_AxesUsingBase cycle in new G920_AxesUsingBase[] { new G920_SwissDECO_AxesUsing(), new G920_EvoDECO_AxesUsing() })
            {
                typeof(G920_AxesUsingBase).GetField("m_MaterialSpindle", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cycle, _MaterialSpindle);

                Assert.Equal(_Expected, cycle.TestMaterialSpindle());
            }
        }
    }
}
