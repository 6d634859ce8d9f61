/*
 * Sets up a second variable initialization assistant with the same constructor sequence and the
 * same two parameter overrides as PrimaryVariableInitializer. After the base constructor, four
 * holder calls receive the instance. Each override looks up one parameter by a resource string
 * name and, if it is found, gives it a fixed list of name and operator pairs.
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
    class SecondaryVariableInitializer : VariableInitializationElementAssistant
    {
        public SecondaryVariableInitializer(IFunction fn, ProgramEditor pe, EnumUnit pd, EnumFeedMode e)
            : base(fn, pe, pd, e)
        {
            // The base constructor runs first with all four arguments. Then these calls run in
            // this fixed order, each given this instance, and the last is also given fn and pe.
            InstanceHolder1208.Run(this);
            AgateHolder.Run(this);
            InstanceHolder304.Run(this);
            SingletonHolder0072.Invoke(this, fn, pe);
        }

        protected override void SetGuideBushTypeParameter()
        {
            // Picks the first parameter whose Name equals the resource string. It yields null when
            // Parameters has no such entry.
            var gbType = Parameters.FirstOrDefault(cc => cc.Name.Equals(StringResources.ReadInternedString(141614)));

            // When no parameter matches, nothing is changed, and the parameter set is left as the
            // base built it.
            if (gbType != null)
            {

                var gbT = gbType;
                // The five pairs are kept in the order written. Resource 74832 is used as a Name
                // here with operator 75875, and in SetExtratorType with operator 76302.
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

                // This overwrites the parameter's AvailableValues with the new list. Because gbT
                // refers to the object inside Parameters, the change is seen through that
                // collection.
                gbT.AvailableValues = wx;


            }

        }


        protected override void SetExtratorType()
        {
            var gbType = Parameters.FirstOrDefault(cc => cc.Name.Equals(StringResources.ReadInternedString(141668)));

            if (gbType != null)
            {

                var gbT = gbType;
                // The list holds three pairs, starting with one whose Name and Operator are both
                // empty strings.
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

                // As in the other override, this replaces the list on the shared parameter object
                // instead of appending to it.
                gbT.AvailableValues = wx;


            }

        }
    }
}
