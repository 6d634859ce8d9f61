/*
 * Sets up per-article turning tool data for the GT-26-6 machine by filling two inherited fields in
 * the constructor. One field maps operation keys to integer lists, and the other lists operation
 * keys for slave tools.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.ArticleRules
{
    /// <summary>
    /// Стандартный класс пользовательской логики для артикулов станка GT-26-6.
    /// Задаёт мастер и слейв токарные инструменты по операциям.
    /// </summary>
    public class GT26_6ArticleRules : GT26_6ArticleRulesBase
    {
        #region .ctor
        /// <param name="_Document">ProgramDocument</param>
        /// <param name="_Program">Program</param>
        /// <param name="_ToolArticle">ToolArticle</param>
        public GT26_6ArticleRules(ProgramDocument _Document, Program _Program, ToolArticle _ToolArticle) : base(_Document, _Program, _ToolArticle)
        {
            // The default string comparer matches keys exactly, so a lookup must use the same
            // text, such as "ОП1-1". A repeated key in this initializer would throw
            // ArgumentException during construction.
            m_MasterTurningTool = new Dictionary<string, List<int>>()
                                      {
                                          {"ОП1-1",  new List<int> {28, 58}},
                                          {"ОП5-1",  new List<int> {28, 58}},
                                          {"ОП6-1",  new List<int> {28}},
                                          {"ОП2-1",  new List<int> {28}},
                                          {"ОП7-1",  new List<int> {28}},
                                          {"ОП4-1",  new List<int> {27}}
                                      };

            // Each of these three keys is also a key in m_MasterTurningTool above. The list
            // permits duplicates and is checked in order.
            m_SlaveTurningTool = new List<string>
                                     {
                                         "ОП5-1",
                                         "ОП6-1",
                                         "ОП7-1"
                                     };
        }
        #endregion      
    }
}
