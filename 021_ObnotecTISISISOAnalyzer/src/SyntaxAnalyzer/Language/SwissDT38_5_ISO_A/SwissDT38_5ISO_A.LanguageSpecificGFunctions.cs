/*
 * Extends the inherited per-channel G-function tables with entries for this language, keyed first
 * by channel number and then by a function name string. Each method takes the table built by the
 * base class and adds channel 1 entries, then channel 2 entries, then a set shared by every
 * channel from 1 to _NbChannel. Main G-function names come from the string resource service, and
 * their instances come from factories reached through the service locator. The auxiliary table
 * uses literal keys instead. Because every insertion uses Add, any name already present in a
 * channel's table makes the call throw.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    using System.Collections.Generic;
    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Functions;

    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {
        #region "G-Function generators"

        /// <summary>
        /// Builds the main G-function table. Channel 1 and channel 2 each get their own instance
        /// under several shared names (messages 8450, 12591, 12598, 12605 and 12577), so one name
        /// can map to a different function on each channel. The common set is then added to
        /// channels 1 through _NbChannel. Entries 1 and 2 are indexed directly, so the base table
        /// must contain both, and every channel up to _NbChannel, or a KeyNotFoundException
        /// follows.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The base result is changed in place and returned, so the entries added here sit
            // alongside those the base class created.
            var RetVal = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Initializes the G-function instance repository
            #region "G-Functions"

            var InternalFunction = new Dictionary<string, IInterpretableFunction>();
            // Channel 1 and channel 2 sets are kept separate so the same name can appear in both
            // without colliding, since each set is copied only into its own channel.
            var InternalFunctionsCh1 = new Dictionary<string, IInterpretableFunction>();
            var InternalFunctionsCh2 = new Dictionary<string, IInterpretableFunction>();

            // Functions specific to the channel 1
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(12211), ServiceLocator.CounterSpindleFunctionFactory.CreateCounterSpindleFunction());
            // Keys are resource lookups rather than literals, so if two message numbers resolved
            // to the same text, this Add would throw ArgumentException before anything reaches the
            // channel tables.
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(11851), ServiceLocator.ProxyHolder.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(11858), ServiceLocator.InstanceHolder039.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(11865), ServiceLocator.SelfHolder096.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(12584), ServiceLocator.InstanceHolder923.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(8450), ServiceLocator.InstanceHolder075.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(8457), ServiceLocator.Sentinel60.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(8464), ServiceLocator.InstanceHolder686.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(8471), ServiceLocator.AxisFunctionFactory.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(8478), ServiceLocator.SingletonHolder0045.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(8492), ServiceLocator.PanelHolder.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(8499), ServiceLocator.Fennel.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(12591), ServiceLocator.InstanceHolder0863.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(12598), ServiceLocator.InstanceHolder1135.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(12605), ServiceLocator.InstanceHolder856.Create());
            InternalFunctionsCh1.Add(ServiceLocator.StringResources.GetMessage(12577), ServiceLocator.SingletonHolder0602.Create());

            // Functions specific to the channel 2
            InternalFunctionsCh2.Add(ServiceLocator.StringResources.GetMessage(8450), ServiceLocator.InstanceHolder21.Create());
            // Only some channel 1 names are repeated for channel 2, so the other channel 1 entries
            // are registered by this method for channel 1 alone.
            InternalFunctionsCh2.Add(ServiceLocator.StringResources.GetMessage(12563), ServiceLocator.SelfHolder0132.Create());
            InternalFunctionsCh2.Add(ServiceLocator.StringResources.GetMessage(11900), ServiceLocator.JumpHolder.Create());
            InternalFunctionsCh2.Add(ServiceLocator.StringResources.GetMessage(11893), ServiceLocator.InstanceHolder93.CreateProbeFunction());
            InternalFunctionsCh2.Add(ServiceLocator.StringResources.GetMessage(12591), ServiceLocator.InstanceHolder1029.Create());
            InternalFunctionsCh2.Add(ServiceLocator.StringResources.GetMessage(12598), ServiceLocator.InstanceHolder0262.Create());
            InternalFunctionsCh2.Add(ServiceLocator.StringResources.GetMessage(12605), ServiceLocator.Holder13.Create());
            // SingletonHolder0602.Create is called again for channel 2 rather than reusing the
            // channel 1 value, so whether both channels share one object depends on that factory.
            InternalFunctionsCh2.Add(ServiceLocator.StringResources.GetMessage(12577), ServiceLocator.SingletonHolder0602.Create());

            // Functions common to all the channels
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(8558), ServiceLocator.SingletonHolder11.Create());
            // Each common function is created once, and that same instance is then added to every
            // channel's table, so any state it holds is shared across channels rather than kept
            // per channel.
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(12225), ServiceLocator.Holder118.CreateBasicExtractorFunction());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(8607), ServiceLocator.SelfHolder1162.Create());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(8614), ServiceLocator.InstanceHolder32.Create());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(8621), ServiceLocator.InstanceHolder846.Create());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(11872), ServiceLocator.InstanceHolder0284.Create());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(12232), ServiceLocator.CleaningBackSpindleFunctionFactory.CreateCleaningFunction());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(12246), ServiceLocator.Holder89.CreateCleaningStopFunction());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(8670), ServiceLocator.InstanceHolder324.Create());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(8684), ServiceLocator.SingletonHolder0493.Create());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(8705), ServiceLocator.Kelp.Create());
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(8579), ServiceLocator.SingletonHolder0472.Create());
            // Channel sets are copied first and the common set last, so a common name that also
            // appears in a channel set makes the final loop throw for that channel.
            InternalFunction.Add(ServiceLocator.StringResources.GetMessage(8761), ServiceLocator.SingletonHolder0924.Create());
            #endregion

            // Initializes the Channel 1 G-functions repository
            #region "Channels 1 G-Functions"
            // Assigns the functions specific to the channel 1
            foreach (var item in InternalFunctionsCh1) RetVal[1].Add(item.Key, item.Value);
            #endregion

            // Initializes the Channel 2 G-functions repository
            #region "Channels 2 G-Functions"
            // Assigns the functions specific to the channel 2
            foreach (var item in InternalFunctionsCh2) RetVal[2].Add(item.Key, item.Value);
            #endregion

            // Initializes the Channel "N" G-functions repository
            #region "Channels 1...N G-Functions"
            for (var i = 1; i <= _NbChannel; i++)
            {
                // Assigns the functions common to all the channels
                foreach (var item in InternalFunction) RetVal[i].Add(item.Key, item.Value);
            }
            #endregion

            // Returns the generated functions repository
            return RetVal;
        }

        /// <summary>
        /// Builds the auxiliary G-function table in the same three steps as the main one. Its inner
        /// tables are typed as IDictionary, so common entries are added as key-value pairs through
        /// the collection interface.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            // As in the main table, entries 1 and 2 must already exist in this result, even though
            // only the common set is added to them here.
            var RetVal = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            // Initialize the G-function instance repository
            #region "G-Functions"

            var InternalFunction = new Dictionary<string, IInterpretableFunction>();
            // Both channel-specific sets stay empty, so their copy loops add nothing, but those
            // loops still index channels 1 and 2.
            var InternalFunctionsCh1 = new Dictionary<string, IInterpretableFunction>();
            var InternalFunctionsCh2 = new Dictionary<string, IInterpretableFunction>();

            // Chamfer "C" and radius "R" are registered under literal letters rather than resource
            // strings. One instance of each is created here and shared by every channel from 1 to
            // _NbChannel.
            InternalFunction.Add("C", new ChamferFunction());
            InternalFunction.Add("R", new RadiusDefinitionFunction());

            #endregion

            // Initialize the Channel 1 G-functions repository
            #region "Channels 1 G-Functions"
            // Assign the functions specific to the channel 1
            foreach (var item in InternalFunctionsCh1) RetVal[1].Add(item.Key, item.Value);
            #endregion

            // Initialize the Channel 2 G-functions repository
            #region "Channels 2 G-Functions"
            // Assign the functions specific to the channel 2
            foreach (var item in InternalFunctionsCh2) RetVal[2].Add(item.Key, item.Value);
            #endregion

            // Initialize the Channel "N" G-functions repository
            #region "Channels 1...N G-Functions"
            for (var i = 1; i <= _NbChannel; i++)
            {
                // Assign the functions common to all the channels
                foreach (var item in InternalFunction) RetVal[i].Add(item);
            }
            #endregion

            // Return the generated functions repository
            return RetVal;
        }

        #endregion
    }
}
