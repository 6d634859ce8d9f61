using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// Feature switches of the machines (021 Data/Features). 027's SettingsManager stores a machine's switches with
    /// new XmlSerializer(typeof(FeaturesManagementBase)); the constructors of the switch classes read the hidden standard
    /// parameters, so the instances are made without running them.
    /// </summary>
    public class LanguageTests
    {
        public static TheoryData<Type> FeatureSwitchTypes()
        {
            TheoryData<Type> l_Types = new TheoryData<Type>();
            Type[] l_All;
            try
            {
                l_All = typeof(FeaturesManagementBase).Assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException l_Exception)
            {
                // Types that derive from WPF classes cannot load here; the switch classes do.
                l_All = l_Exception.Types.Where(_Type => _Type != null).ToArray();
            }
            foreach (Type l_Type in l_All
                .Where(_Type => _Type.IsSubclassOf(typeof(FeaturesManagementBase)) && !_Type.IsAbstract)
                .OrderBy(_Type => _Type.FullName))
            {
                l_Types.Add(l_Type);
            }
            return l_Types;
        }

        [Theory]
        [MemberData(nameof(FeatureSwitchTypes))]
        public void EveryMachinesSwitchesSerializeThroughTheBaseSerializer(Type _Type)
        {
            FeaturesManagementBase l_Features = (FeaturesManagementBase)RuntimeHelpers.GetUninitializedObject(_Type);
            l_Features.ControlRadius = true;
            XmlSerializer l_Serializer = new XmlSerializer(typeof(FeaturesManagementBase));

            using (StringWriter l_Writer = new StringWriter())
            {
                l_Serializer.Serialize(l_Writer, l_Features);
                string l_Xml = l_Writer.ToString();

                Assert.Contains(_Type.Name, l_Xml);
                Assert.Contains("<ControlRadius>true</ControlRadius>", l_Xml);
            }
        }

        // X, Z, Y and type entries of an origin-shift block (OriginShiftingBase reads them after InitializeShiftingValue).
        private static int[] ShiftingEntries(OriginShiftingBase _Function)
        {
            typeof(OriginShiftingBase).GetMethod("InitializeShiftingValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_Function, null);
            return new[] { "XShiftingVariable", "ZShiftingVariable", "YShiftingVariable", "ShiftingType" }
                .Select(_Name => (int)typeof(OriginShiftingBase).GetField(_Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Function))
                .ToArray();
        }

        // G56's block lies as far above G55's as G55's lies above G54's.
        [Fact]
        public void OriginShiftG56ReadsTheThirdBlockAtTheSameSpacing()
        {
            int[] l_G54 = ShiftingEntries(new OriginShiftingG54());
            int[] l_G55 = ShiftingEntries(new OriginShiftingG55());
            int[] l_G56 = ShiftingEntries(new OriginShiftingG56());

            Assert.Equal(l_G55.Select((_Entry, _Index) => 2 * _Entry - l_G54[_Index]), l_G56);
        }

        // A G939 oscillation chip breaker block with none of PLIM1, PLIM2, REFPL, PLIM3 gets each as the default parameter
        // named after it (the language and the function are made without their constructors, which read hidden strings).
        [Fact]
        public void OscillationChipsBreakerWithoutParametersGetsTheirDefaults()
        {
            SwissDT13HP_ISO_A l_Language = (SwissDT13HP_ISO_A)RuntimeHelpers.GetUninitializedObject(typeof(SwissDT13HP_ISO_A));
            OscillationChipsBreaker l_Function = (OscillationChipsBreaker)RuntimeHelpers.GetUninitializedObject(typeof(OscillationChipsBreaker));

            l_Language.DecodeOscillationChipsBeakerFunction(l_Function, new Dictionary<string, List<SyntaxAnalyserCodeElement>>(), null);

            Assert.Equal(new[] { "PLIM1", "PLIM2", "REFPL", "PLIM3" },
                new[] { l_Function.PLIM1.Parameter.ParameterName, l_Function.PLIM2.Parameter.ParameterName, l_Function.REFPL.Parameter.ParameterName, l_Function.PLIM3.Parameter.ParameterName });
            Assert.False(l_Function.PLIM1.HasValue);
        }
    }
}
