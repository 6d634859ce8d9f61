namespace App.Holders {
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
    using TISIS.Generator.Data;
    
    
    /// <summary>
    /// Setters through which the PostProcessorResult constructor stores its initial values, one
    /// holder per property.
    /// </summary>
    internal static class SingletonHolder1142 {
        
        internal static void c787f7b251899d585cad378cbbc13adb0(PostProcessorResult result, Dictionary<int, PostProcessorCode> value) {
            result.PostProcessorCodes = value;
        }
    }
    
    internal static class SingletonHolder014 {
        
        internal static void c787f7b251899d585cad378cbbc13adb0(PostProcessorResult result, List<ISOAnalyzerException> value) {
            result.Errors = value;
        }
    }
    
    internal static class InstanceHolderEleven {
        
        internal static void c787f7b251899d585cad378cbbc13adb0(PostProcessorResult result, int value) {
            result.ThreadingTableNumber = value;
        }
    }
    
    internal static class SelfHolder064 {
        
        internal static void c787f7b251899d585cad378cbbc13adb0(PostProcessorResult result, short value) {
            result.ProgNumber = value;
        }
    }
    
    internal static class InstanceHolderThree {
        
        internal static void c787f7b251899d585cad378cbbc13adb0(PostProcessorResult result, short value) {
            result.NumberISOFile = value;
        }
    }
    
    internal static class SingletonHolder049 {
        
        internal static void c787f7b251899d585cad378cbbc13adb0(PostProcessorResult result, Dictionary<int, Dictionary<int, List<CorrectorInformation>>> value) {
            result.CorrectorInformations = value;
        }
    }
}
