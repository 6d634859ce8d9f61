/*
 * Sets up a Swiss Nano language analyser derived from TMCISOLanguageSwissMachine2Channel and seeds
 * its MAIN variable family with Swiss Nano entries. The constructor hands the channel count and
 * feature set straight to the base class. InitProgramVariables first lets the base class register
 * its own variables. It then adds INTEGER flags that start at "0" and a block of REAL variables
 * named @224 to @288, whose start values come from the SwissNano64_Additional_ constants. Most of
 * those real values are divided by 25.4 when the unit is EnumUnit.EOS_INCH, and the rest take the
 * constant unchanged whatever the unit.
 */
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.SwissNanoMachine;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using ProgramVariable = Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.ProgramVariable;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano
{
    public partial class SwissNanoISO : TMCISOLanguageSwissMachine2Channel
    {
        /// <summary>
        /// Adds no state of its own: _NbChannel and _Features go to the base constructor unchanged,
        /// so any channel or feature handling at construction happens there.
        /// </summary>
        public SwissNanoISO(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Initialize the specific programming variables of the Swiss Nano 
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // The base call runs first, so the Swiss Nano assignments below come after the base
            // ones. For any name both of them write into the MAIN family, the entry written here
            // is the one assigned last.
            base.InitProgramVariables(_Variables, _Unit);
            // divider stays 1.0 for every unit except EnumUnit.EOS_INCH, so in that case the
            // divided entries below get exactly the constant's value.
            double divider = 1.0;
            if (_Unit == EnumUnit.EOS_INCH)
            {
                // 25.4 is the millimetres-per-inch factor. A constant of 50.8 gives a start value
                // of 2 in inch mode and stays 50.8 in any other unit.
                divider = 25.4;
            }
                // The flags SwissNano64, NewSwissNanoXGamma, SwissNanoETM, SwissNanoETML and
                // SwissNanoMarlin are INTEGER variables with the start text "0". None of them
                // involves divider, so they are the same in every unit.
                _Variables[EnumVariableFamily.MAIN]["SwissNano64"] = new ProgramVariable("SwissNano64", "0", EnumVariableType.INTEGER, false);
                _Variables[EnumVariableFamily.MAIN]["NewSwissNanoXGamma"] = new ProgramVariable("NewSwissNanoXGamma", "0", EnumVariableType.INTEGER, false);
                _Variables[EnumVariableFamily.MAIN]["SwissNanoETM"] = new ProgramVariable("SwissNanoETM", "0", EnumVariableType.INTEGER, false);
                _Variables[EnumVariableFamily.MAIN]["SwissNanoETML"] = new ProgramVariable("SwissNanoETML", "0", EnumVariableType.INTEGER, false);
                _Variables[EnumVariableFamily.MAIN]["SwissNanoMarlin"] = new ProgramVariable("SwissNanoMarlin", "0", EnumVariableType.INTEGER, false);
                // Each key matches the name given to its ProgramVariable, so a lookup by key finds
                // a variable reporting that same name. The value is computed as a double division
                // and then turned into text. For example, a constant of 12.7 with divider 25.4
                // yields 0.5. Because ToString() is called without a format provider, the text
                // follows the current culture's number format.
                _Variables[EnumVariableFamily.MAIN]["@224"] = new ProgramVariable("@224", ((double)SwissNano64_Additional_224 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@225"] = new ProgramVariable("@225", ((double)SwissNano64_Additional_225 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@226"] = new ProgramVariable("@226", ((double)SwissNano64_Additional_226 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@227"] = new ProgramVariable("@227", ((double)SwissNano64_Additional_227 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@228"] = new ProgramVariable("@228", ((double)SwissNano64_Additional_228 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@229"] = new ProgramVariable("@229", ((double)SwissNano64_Additional_229 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@230"] = new ProgramVariable("@230", ((double)SwissNano64_Additional_230 / (double)divider).ToString(), EnumVariableType.REAL, false);
                // @231 is not divided, so its start value is the constant whatever the unit. The
                // same holds for @233, @235, @237, @238, @244 to @248, @250 to @253, @265, @268 to
                // @272, @276, @284 and @287.
                _Variables[EnumVariableFamily.MAIN]["@231"] = new ProgramVariable("@231", ((double)SwissNano64_Additional_231).ToString(), EnumVariableType.REAL, false);
                // @232 goes back to the divided form. From @231 to @238, divided and undivided
                // keys alternate irregularly, so when editing this range each line's divisor has
                // to be checked on its own rather than copied from a neighbour.
                _Variables[EnumVariableFamily.MAIN]["@232"] = new ProgramVariable("@232", ((double)SwissNano64_Additional_232 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@233"] = new ProgramVariable("@233", ((double)SwissNano64_Additional_233).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@234"] = new ProgramVariable("@234", ((double)SwissNano64_Additional_234 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@235"] = new ProgramVariable("@235", ((double)SwissNano64_Additional_235).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@236"] = new ProgramVariable("@236", ((double)SwissNano64_Additional_236 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@237"] = new ProgramVariable("@237", ((double)SwissNano64_Additional_237).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@238"] = new ProgramVariable("@238", ((double)SwissNano64_Additional_238).ToString(), EnumVariableType.REAL, false);
                // @239 to @243 are divided. With EOS_INCH, a constant of 101.6 gives 4 and a
                // constant of 6.35 gives 0.25.
                _Variables[EnumVariableFamily.MAIN]["@239"] = new ProgramVariable("@239", ((double)SwissNano64_Additional_239 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@240"] = new ProgramVariable("@240", ((double)SwissNano64_Additional_240 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@241"] = new ProgramVariable("@241", ((double)SwissNano64_Additional_241 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@242"] = new ProgramVariable("@242", ((double)SwissNano64_Additional_242 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@243"] = new ProgramVariable("@243", ((double)SwissNano64_Additional_243 / (double)divider).ToString(), EnumVariableType.REAL, false);
                // Whether a key is divided only matters in inch mode. Outside EOS_INCH, divider is
                // 1.0, so the divided and undivided forms produce the same start value.
                _Variables[EnumVariableFamily.MAIN]["@244"] = new ProgramVariable("@244", ((double)SwissNano64_Additional_244).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@245"] = new ProgramVariable("@245", ((double)SwissNano64_Additional_245).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@246"] = new ProgramVariable("@246", ((double)SwissNano64_Additional_246).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@247"] = new ProgramVariable("@247", ((double)SwissNano64_Additional_247).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@248"] = new ProgramVariable("@248", ((double)SwissNano64_Additional_248).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@249"] = new ProgramVariable("@249", ((double)SwissNano64_Additional_249 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@250"] = new ProgramVariable("@250", ((double)SwissNano64_Additional_250).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@251"] = new ProgramVariable("@251", ((double)SwissNano64_Additional_251).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@252"] = new ProgramVariable("@252", ((double)SwissNano64_Additional_252).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@253"] = new ProgramVariable("@253", ((double)SwissNano64_Additional_253).ToString(), EnumVariableType.REAL, false);
                // @254 through @264 form the longest unbroken run of divided entries. Each one's
                // start value is its constant over divider.
                _Variables[EnumVariableFamily.MAIN]["@254"] = new ProgramVariable("@254", ((double)SwissNano64_Additional_254 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@255"] = new ProgramVariable("@255", ((double)SwissNano64_Additional_255 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@256"] = new ProgramVariable("@256", ((double)SwissNano64_Additional_256 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@257"] = new ProgramVariable("@257", ((double)SwissNano64_Additional_257 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@258"] = new ProgramVariable("@258", ((double)SwissNano64_Additional_258 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@259"] = new ProgramVariable("@259", ((double)SwissNano64_Additional_259 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@260"] = new ProgramVariable("@260", ((double)SwissNano64_Additional_260 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@261"] = new ProgramVariable("@261", ((double)SwissNano64_Additional_261 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@262"] = new ProgramVariable("@262", ((double)SwissNano64_Additional_262 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@263"] = new ProgramVariable("@263", ((double)SwissNano64_Additional_263 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@264"] = new ProgramVariable("@264", ((double)SwissNano64_Additional_264 / (double)divider).ToString(), EnumVariableType.REAL, false);
                // @265 is undivided, sitting between the divided @264 and @266.
                _Variables[EnumVariableFamily.MAIN]["@265"] = new ProgramVariable("@265", ((double)SwissNano64_Additional_265).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@266"] = new ProgramVariable("@266", ((double)SwissNano64_Additional_266 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@267"] = new ProgramVariable("@267", ((double)SwissNano64_Additional_267 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@268"] = new ProgramVariable("@268", ((double)SwissNano64_Additional_268).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@269"] = new ProgramVariable("@269", ((double)SwissNano64_Additional_269).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@270"] = new ProgramVariable("@270", ((double)SwissNano64_Additional_270).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@271"] = new ProgramVariable("@271", ((double)SwissNano64_Additional_271).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@272"] = new ProgramVariable("@272", ((double)SwissNano64_Additional_272).ToString(), EnumVariableType.REAL, false);
                // @273 to @275 are divided, @276 is not, and @277 to @283 are divided again.
                _Variables[EnumVariableFamily.MAIN]["@273"] = new ProgramVariable("@273", ((double)SwissNano64_Additional_273 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@274"] = new ProgramVariable("@274", ((double)SwissNano64_Additional_274 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@275"] = new ProgramVariable("@275", ((double)SwissNano64_Additional_275 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@276"] = new ProgramVariable("@276", ((double)SwissNano64_Additional_276).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@277"] = new ProgramVariable("@277", ((double)SwissNano64_Additional_277 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@278"] = new ProgramVariable("@278", ((double)SwissNano64_Additional_278 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@279"] = new ProgramVariable("@279", ((double)SwissNano64_Additional_279 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@280"] = new ProgramVariable("@280", ((double)SwissNano64_Additional_280 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@281"] = new ProgramVariable("@281", ((double)SwissNano64_Additional_281 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@282"] = new ProgramVariable("@282", ((double)SwissNano64_Additional_282 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@283"] = new ProgramVariable("@283", ((double)SwissNano64_Additional_283 / (double)divider).ToString(), EnumVariableType.REAL, false);
                // @284 and @287 keep their constants as they are, while @285, @286 and @288 are
                // divided.
                _Variables[EnumVariableFamily.MAIN]["@284"] = new ProgramVariable("@284", ((double)SwissNano64_Additional_284).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@285"] = new ProgramVariable("@285", ((double)SwissNano64_Additional_285 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@286"] = new ProgramVariable("@286", ((double)SwissNano64_Additional_286 / (double)divider).ToString(), EnumVariableType.REAL, false);
                _Variables[EnumVariableFamily.MAIN]["@287"] = new ProgramVariable("@287", ((double)SwissNano64_Additional_287).ToString(), EnumVariableType.REAL, false);
                // @288 closes the real block. The keys run without gaps from @224, giving 65 REAL
                // entries in this method.
                _Variables[EnumVariableFamily.MAIN]["@288"] = new ProgramVariable("@288", ((double)SwissNano64_Additional_288 / (double)divider).ToString(), EnumVariableType.REAL, false);
                // These two INTEGER flags are written after the real block. Like the earlier
                // flags, they start at "0" and do not depend on the unit.
                _Variables[EnumVariableFamily.MAIN]["SwissNanoJCC250"] = new ProgramVariable("SwissNanoJCC250", "0", EnumVariableType.INTEGER, false);
                _Variables[EnumVariableFamily.MAIN]["SwissNanoETML2"] = new ProgramVariable("SwissNanoETML2", "0", EnumVariableType.INTEGER, false);
        }
    }
}
