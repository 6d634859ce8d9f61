/*
 * Builds the table of named G-main functions that the PTO language can interpret, one
 * name-to-function dictionary per channel. The method creates an empty dictionary for each
 * channel, fills a shared set of 44 named function objects, merges in channel-specific sets, and
 * finally copies the shared set into every channel. The four channel-specific sets are declared
 * but left empty here, so in practice every channel ends up with the same 44 names.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase
    {
        #region language specific functions

        /// <summary>
        /// Returns a dictionary keyed by channel number from 1 through _NbChannel; with _NbChannel
        /// of 0 or less the loops never run and an empty dictionary comes back.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Channels are numbered from 1, not 0, so callers look them up as toRet[1], toRet[2]
            // and so on; with _NbChannel = 3 the keys are 1, 2 and 3.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> toRet = new Dictionary<int, Dictionary<string, IInterpretableFunction>>();
            for (int i = 1; i <= _NbChannel; ++i)
                toRet.Add(i, new Dictionary<string, IInterpretableFunction>());

            //fonctions valables pour tous les canaux
            Dictionary<string, IInterpretableFunction> allChannelsFunctions = new Dictionary<string, IInterpretableFunction>();

            //fonctions valables pour le premier canal
            Dictionary<string, IInterpretableFunction> firstChannelFunctions = new Dictionary<string, IInterpretableFunction>();

            //fonctions valables pour le deuxième canal
            Dictionary<string, IInterpretableFunction> secondChannelFunctions = new Dictionary<string, IInterpretableFunction>();

            //fonctions valables supplémentaires pour le premier canal
            Dictionary<string, IInterpretableFunction> firstChannelExtraFunctions = new Dictionary<string, IInterpretableFunction>();

            //fonctions valables supplémentaires pour le deuxième canal
            Dictionary<string, IInterpretableFunction> secondChannelExtraFunctions = new Dictionary<string, IInterpretableFunction>();

            // Entries use the indexer rather than Add, so a repeated name would silently replace
            // the earlier entry instead of throwing. Each object created here is later added by
            // reference to every channel, so all channels share the same instance.
            allChannelsFunctions["Loop"] = new EndLoopFunction();
            allChannelsFunctions["Alarm"] = new ActivateAlarmFunction();
            // FWDon and FWDoff reuse one function type and differ only in the direction passed in,
            // FORWARD or BACKWARD.
            allChannelsFunctions["FWDon"] = new ChangePtoCurrentDirectionFunction(ChangePtoCurrentDirectionFunction.Direction.FORWARD);
            allChannelsFunctions["FWDoff"] = new ChangePtoCurrentDirectionFunction(ChangePtoCurrentDirectionFunction.Direction.BACKWARD);
            allChannelsFunctions["VelWrite"] = new ProgramCurrentSpeedFunction();
            // VelDeltaWrite uses the constructor without a mode, while the Inc and Dec variants
            // below pass INCREASE or DECREASE explicitly; the same pattern repeats for the
            // position functions.
            allChannelsFunctions["VelDeltaWrite"] = new ChangeProgramCurrentSpeedFunction();
            allChannelsFunctions["VelIncWrite"] = new ChangeProgramCurrentSpeedFunction(ChangeProgramCurrentSpeedFunction.ChangeMode.INCREASE);
            allChannelsFunctions["VelDecWrite"] = new ChangeProgramCurrentSpeedFunction(ChangeProgramCurrentSpeedFunction.ChangeMode.DECREASE);
            // Most names map to a ChangeBinaryOutputValueFunction that differs only by the
            // PtoFunctionsUtils identifier it is given, so adding a new writable value means
            // adding one line with a new identifier.
            allChannelsFunctions["VelCEHorWrite"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_VEL_CE_HOR);
            allChannelsFunctions["VelCEVertWrite"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_VEL_CE_VERT);
            allChannelsFunctions["PosWrite"] = new ProgramAbsolutePositionFunction();
            allChannelsFunctions["PosDeltaWrite"] = new ChangeProgramPositionFunction();
            allChannelsFunctions["PosIncWrite"] = new ChangeProgramPositionFunction(ChangeProgramPositionFunction.ChangeMode.INCREASE);
            allChannelsFunctions["PosDecWrite"] = new ChangeProgramPositionFunction(ChangeProgramPositionFunction.ChangeMode.DECREASE);
            allChannelsFunctions["Pos1Write"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_PROG_POS_1);
            allChannelsFunctions["Pos2Write"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_PROG_POS_2);
            allChannelsFunctions["Pos3Write"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_PROG_POS_3);
            allChannelsFunctions["AccWrite"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_ACC);
            allChannelsFunctions["DccWrite"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_DCC);
            allChannelsFunctions["TrjWrite"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_TRJ);
            allChannelsFunctions["CoastWrite"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_COAST);
            
            // From here on the names write buffer and machine values; the names ending in 0, 1 and
            // 2 select three separate buffers of each kind.
            allChannelsFunctions["_DIx_Spd_Ref"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_DIN_SPEED_REF_CHRO);
            // Pos and Pos_0 get separate objects built with the same identifier PTO_ID_POS_BUFF_0,
            // so both names behave alike; Vel, Acc and Dcc below follow the same pattern with
            // their buffer-0 identifiers.
            allChannelsFunctions["Pos"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_POS_BUFF_0);
            allChannelsFunctions["Pos_0"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_POS_BUFF_0);
            allChannelsFunctions["Pos_1"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_POS_BUFF_1);
            allChannelsFunctions["Pos_2"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_POS_BUFF_2);
            allChannelsFunctions["Vel"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_SPD_BUFF_0);
            allChannelsFunctions["Vel_0"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_SPD_BUFF_0);
            allChannelsFunctions["Vel_1"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_SPD_BUFF_1);
            allChannelsFunctions["Vel_2"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_SPD_BUFF_2);
            allChannelsFunctions["Acc"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_ACC_BUFF_0);
            allChannelsFunctions["Acc_0"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_ACC_BUFF_0);
            allChannelsFunctions["Acc_1"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_ACC_BUFF_1);
            allChannelsFunctions["Acc_2"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_ACC_BUFF_2);
            allChannelsFunctions["Dcc"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_DCC_BUFF_0);
            allChannelsFunctions["Dcc_0"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_DCC_BUFF_0);
            allChannelsFunctions["Dcc_1"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_DCC_BUFF_1);
            allChannelsFunctions["Dcc_2"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_DCC_BUFF_2);
            allChannelsFunctions["DccOutMode"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_DCC_OUT_MODE);
            allChannelsFunctions["VelMach"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_CURR_SPD_BUFF);
            allChannelsFunctions["PosMach"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_CURR_POS_BUFF);
            allChannelsFunctions["SpdRef"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_DIN_SPEED_REF);
            allChannelsFunctions["Jerk"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_JERK);
            allChannelsFunctions["Dec"] = new ChangeBinaryOutputValueFunction(PtoFunctions.PtoFunctionsUtils.PTO_ID_DEC);

            // These channel-specific sets are empty, so the loop bodies never run and toRet[2] is
            // never read. If entries are added while _NbChannel is below 2, the toRet[2] lookup
            // throws KeyNotFoundException.
            foreach (KeyValuePair<string, IInterpretableFunction> pair in firstChannelFunctions)
                toRet[1].Add(pair.Key, pair.Value); //ajouter fonctions valides pour premier canal

            foreach (KeyValuePair<string, IInterpretableFunction> pair in secondChannelFunctions)
                toRet[2].Add(pair.Key, pair.Value); //ajouter fonctions valides pour deuxième canal

            // The extra sets are merged after the base channel sets; Add throws ArgumentException
            // if an extra name repeats one already added for that channel.
            foreach (KeyValuePair<string, IInterpretableFunction> pair in firstChannelExtraFunctions)
                toRet[1].Add(pair.Key, pair.Value); //ajouter fonctions valides pour premier canal

            foreach (KeyValuePair<string, IInterpretableFunction> pair in secondChannelExtraFunctions)
                toRet[2].Add(pair.Key, pair.Value); //ajouter fonctions valides pour deuxième canal

            // Shared functions are added last. Any name placed in both a channel-specific set and
            // allChannelsFunctions makes Add throw ArgumentException here, so channel-specific
            // names must stay distinct from the 44 shared ones.
            for (int i = 1; i <= _NbChannel; i++)
            {
                //ajouter fonctions par cannaux
                foreach (KeyValuePair<string, IInterpretableFunction> pair in allChannelsFunctions)
                    toRet[i].Add(pair.Key, pair.Value); //ajouter fonctions valides pour tous canaux
            }

            // Each channel's dictionary now holds the shared names plus any channel-specific ones;
            // with the current empty sets and _NbChannel = 2, both toRet[1] and toRet[2] contain
            // the same 44 entries.
            return toRet;
        }

        #endregion
    }
}
