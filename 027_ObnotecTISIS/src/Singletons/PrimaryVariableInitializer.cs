/*
 * Sets up a variable initialization assistant. Its constructor passes the new instance, and for
 * the last call also its function and editor, to four holder calls. Its two overrides replace the
 * list of available values on two parameters found by a resource string name. Each override does
 * nothing when no parameter matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAssistant.Assistants;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using Obnotec.DNCLib;

namespace Singletons
{
    class PrimaryVariableInitializer : VariableInitializationElementAssistant
    {
        public PrimaryVariableInitializer(IFunction fn, ProgramEditor pe, EnumUnit pd, EnumFeedMode e)
            : base(fn, pe, pd, e)
        {
            // These calls run only after the base constructor has finished with fn, pe, pd and e.
            // They run in this order, and each receives this instance.
            InstanceHolder1208.Run(this);
            AgateHolder.Run(this);
            InstanceHolder304.Run(this);
            SingletonHolder0072.Invoke(this, fn, pe);
        }

        protected override void SetGuideBushTypeParameter()
        {
            // FirstOrDefault returns the first entry in Parameters whose Name equals the resource
            // string, or null when none matches, so the null check below makes the method a no-op
            // for that case.
            var gbType = Parameters.FirstOrDefault(cc => cc.Name.Equals(StringResources.ReadInternedString(141614)));

            if (gbType != null)
            {

                var gbT = gbType;
                // There are five name and operator pairs, kept in the order written. The pair
                // named by resource 74832 also appears in SetExtratorType, but there it is paired
                // with a different operator resource (76302 instead of 75875).
                var wx = new List<AssistantParameterValue>() {
                    new AssistantParameterValue() {
                            Name = StringResources.ReadInternedString(68743),
                            Operator = StringResources.ReadInternedString(75569)
                        },
                    new AssistantParameterValue() {
                            Name = StringResources.ReadInternedString(69000),
                            Operator = StringResources.ReadInternedString(75723)
                        },

                     new AssistantParameterValue() {
                            Name = StringResources.ReadInternedString(69377),
                            Operator = StringResources.ReadInternedString(75796)
                        },

                     new AssistantParameterValue() {
                            Name = StringResources.ReadInternedString(76246),
                            Operator = StringResources.ReadInternedString(76157)
                        },
                        new AssistantParameterValue() {
                                Name = StringResources.ReadInternedString(74832),
                                Operator = StringResources.ReadInternedString(75875)
                            },
                       
                     };

                // The parameter is the same object held in Parameters, so this assignment replaces
                // its value list in place rather than adding to any existing entries.
                gbT.AvailableValues = wx;


            }

        }


        protected override void SetExtratorType()
        {
            var gbType = Parameters.FirstOrDefault(cc => cc.Name.Equals(StringResources.ReadInternedString(141668)));

            if (gbType != null)
            {

                var gbT = gbType;
                // There are three pairs. The first has an empty Name and an empty Operator, and
                // two resource-backed pairs follow it in this order.
                var wx = new List<AssistantParameterValue>() {
                    new AssistantParameterValue() {
                            Name = "",
                            Operator = ""
                        },
                    new AssistantParameterValue() {
                            Name = StringResources.ReadInternedString(68746),
                            Operator = StringResources.ReadInternedString(76253)
                        },

                     new AssistantParameterValue() {
                            Name = StringResources.ReadInternedString(74832),
                            Operator = StringResources.ReadInternedString(76302)
                        },

                     };

                gbT.AvailableValues = wx;


            }

        }
    }
}
