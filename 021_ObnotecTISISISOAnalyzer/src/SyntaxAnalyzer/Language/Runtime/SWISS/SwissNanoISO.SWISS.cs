// Machine-file values of the SwissNano (SwissNano64_Additional_224 ...) that SwissNanoISO reads when it sets up its program
// variables and decodes its coolant and extractor blocks: hidden values, reading one throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano
{
    public partial class SwissNanoISO
    {
        private static double SwissNano64_Additional_224 { get { throw NotAvailable(224); } }
        private static double SwissNano64_Additional_225 { get { throw NotAvailable(225); } }
        private static double SwissNano64_Additional_226 { get { throw NotAvailable(226); } }
        private static double SwissNano64_Additional_227 { get { throw NotAvailable(227); } }
        private static double SwissNano64_Additional_228 { get { throw NotAvailable(228); } }
        private static double SwissNano64_Additional_229 { get { throw NotAvailable(229); } }
        private static double SwissNano64_Additional_230 { get { throw NotAvailable(230); } }
        private static double SwissNano64_Additional_231 { get { throw NotAvailable(231); } }
        private static double SwissNano64_Additional_232 { get { throw NotAvailable(232); } }
        private static double SwissNano64_Additional_233 { get { throw NotAvailable(233); } }
        private static double SwissNano64_Additional_234 { get { throw NotAvailable(234); } }
        private static double SwissNano64_Additional_235 { get { throw NotAvailable(235); } }
        private static double SwissNano64_Additional_236 { get { throw NotAvailable(236); } }
        private static double SwissNano64_Additional_237 { get { throw NotAvailable(237); } }
        private static double SwissNano64_Additional_238 { get { throw NotAvailable(238); } }
        private static double SwissNano64_Additional_239 { get { throw NotAvailable(239); } }
        private static double SwissNano64_Additional_240 { get { throw NotAvailable(240); } }
        private static double SwissNano64_Additional_241 { get { throw NotAvailable(241); } }
        private static double SwissNano64_Additional_242 { get { throw NotAvailable(242); } }
        private static double SwissNano64_Additional_243 { get { throw NotAvailable(243); } }
        private static double SwissNano64_Additional_244 { get { throw NotAvailable(244); } }
        private static double SwissNano64_Additional_245 { get { throw NotAvailable(245); } }
        private static double SwissNano64_Additional_246 { get { throw NotAvailable(246); } }
        private static double SwissNano64_Additional_247 { get { throw NotAvailable(247); } }
        private static double SwissNano64_Additional_248 { get { throw NotAvailable(248); } }
        private static double SwissNano64_Additional_249 { get { throw NotAvailable(249); } }
        private static double SwissNano64_Additional_250 { get { throw NotAvailable(250); } }
        private static double SwissNano64_Additional_251 { get { throw NotAvailable(251); } }
        private static double SwissNano64_Additional_252 { get { throw NotAvailable(252); } }
        private static double SwissNano64_Additional_253 { get { throw NotAvailable(253); } }
        private static double SwissNano64_Additional_254 { get { throw NotAvailable(254); } }
        private static double SwissNano64_Additional_255 { get { throw NotAvailable(255); } }
        private static double SwissNano64_Additional_256 { get { throw NotAvailable(256); } }
        private static double SwissNano64_Additional_257 { get { throw NotAvailable(257); } }
        private static double SwissNano64_Additional_258 { get { throw NotAvailable(258); } }
        private static double SwissNano64_Additional_259 { get { throw NotAvailable(259); } }
        private static double SwissNano64_Additional_260 { get { throw NotAvailable(260); } }
        private static double SwissNano64_Additional_261 { get { throw NotAvailable(261); } }
        private static double SwissNano64_Additional_262 { get { throw NotAvailable(262); } }
        private static double SwissNano64_Additional_263 { get { throw NotAvailable(263); } }
        private static double SwissNano64_Additional_264 { get { throw NotAvailable(264); } }
        private static double SwissNano64_Additional_265 { get { throw NotAvailable(265); } }
        private static double SwissNano64_Additional_266 { get { throw NotAvailable(266); } }
        private static double SwissNano64_Additional_267 { get { throw NotAvailable(267); } }
        private static double SwissNano64_Additional_268 { get { throw NotAvailable(268); } }
        private static double SwissNano64_Additional_269 { get { throw NotAvailable(269); } }
        private static double SwissNano64_Additional_270 { get { throw NotAvailable(270); } }
        private static double SwissNano64_Additional_271 { get { throw NotAvailable(271); } }
        private static double SwissNano64_Additional_272 { get { throw NotAvailable(272); } }
        private static double SwissNano64_Additional_273 { get { throw NotAvailable(273); } }
        private static double SwissNano64_Additional_274 { get { throw NotAvailable(274); } }
        private static double SwissNano64_Additional_275 { get { throw NotAvailable(275); } }
        private static double SwissNano64_Additional_276 { get { throw NotAvailable(276); } }
        private static double SwissNano64_Additional_277 { get { throw NotAvailable(277); } }
        private static double SwissNano64_Additional_278 { get { throw NotAvailable(278); } }
        private static double SwissNano64_Additional_279 { get { throw NotAvailable(279); } }
        private static double SwissNano64_Additional_280 { get { throw NotAvailable(280); } }
        private static double SwissNano64_Additional_281 { get { throw NotAvailable(281); } }
        private static double SwissNano64_Additional_282 { get { throw NotAvailable(282); } }
        private static double SwissNano64_Additional_283 { get { throw NotAvailable(283); } }
        private static double SwissNano64_Additional_284 { get { throw NotAvailable(284); } }
        private static double SwissNano64_Additional_285 { get { throw NotAvailable(285); } }
        private static double SwissNano64_Additional_286 { get { throw NotAvailable(286); } }
        private static double SwissNano64_Additional_287 { get { throw NotAvailable(287); } }
        private static double SwissNano64_Additional_288 { get { throw NotAvailable(288); } }
        private static double SwissNano64_Additional_292 { get { throw NotAvailable(292); } }
        private static double SwissNano64_Additional_293 { get { throw NotAvailable(293); } }

        private static NotSupportedException NotAvailable(int _Number)
        {
            return new NotSupportedException("The value of SwissNano64_Additional_" + _Number + " is not determined.");
        }
    }
}
