/*
 * Interprets the RTCP activation function for one channel. It looks up that channel's
 * interpretation state, adds an error when SelectedToolActive is nonzero, and otherwise sets
 * RTCPActif. When the machine's custom options enable the milling-machine RTCP extended option, it
 * parses those options as XML and finds the first element whose label attribute holds a fixed
 * identifier. It then rewrites that element's other attribute expressions from the X slave axis
 * zero and calibration plus the current tool's geometry offsets, and saves the rewritten XML back
 * to the machine structure. The single result is returned in a pooled list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using System.Xml;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    public class RTCPModeActivation : SimpleFunction
    {
        public RTCPModeActivation()
                    : base()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the channel entry whose key equals this function's Channel; all later state
            // changes go to its Value.
            var vfirstChannel = _InterpretationData.InterpretationDataChannels.FirstOrDefault(e => e.Key == this.Channel);

            var vInterpretationDataChannel = vfirstChannel.Value;

            InterpreterResult vInterpreterResult = ResultFactory.NewResult();

            vInterpreterResult.SetOriginator(this);

            vInterpreterResult.AddOriginator(this.CodeElement.GetFirst());

            if (!vInterpreterResult.IsError())
            {
                // A nonzero SelectedToolActive blocks activation: the error is recorded and
                // RTCPActif keeps its previous value. The XML rewrite below still runs either way.
                if (vInterpretationDataChannel.SelectedToolActive != 0)
                {
                    var vErrors = vInterpreterResult.Errors;
                    InterpreterException vInterpreterException = InterpreterException.NewField(ResourcesFunctionsMessages.InterpreterExceptionInitRTCPOKGantry, null);
                    vInterpreterException.AddOriginator(this.Originators);
                    vErrors.Add(vInterpreterException);
                }
                else
                {
                    vInterpretationDataChannel.RTCPActif = true;
                }

                // The same options string is later loaded as XML, so when the extended option is
                // enabled it must be well-formed XML.
                string vCustomOptions = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.FactorySingleton.Instance.Cache.GetMachineStructure(CodeElement.GetFirst()).Options.CustomOptions;

                if (ExtendedOptionChecker.TestCheckExtendedOption(vCustomOptions, ExtendedOptionKey.EnableRTCPManageMillingMachine))
                {
                    XmlDocument vXmlDocument = new XmlDocument();
                    // With no resolver, LoadXml does not fetch any external DTD or entity
                    // referenced by the options text.
                    vXmlDocument.XmlResolver = null;
                    vXmlDocument.LoadXml(vCustomOptions);
                    XmlNode vNode = null;


                    // Each top-level node is searched depth-first, and the search stops at the
                    // first match.
                    foreach (XmlNode node in vXmlDocument.ChildNodes)
                    {
                        vNode = RTCPModeActivation_AnalyseNode(node);
                        if (vNode != null)
                        {
                            break;
                        }
                    }
                    
                    if (vNode!=null)
                    {
                        double valueMachiningZero = 0;
                        double valueCurrentZero = 0;
                        // The tool key combines spindle and tool. For example, if ITEMSINSPINDLE
                        // were 100, spindle index 1 with LastT 5 gives key 105.
                        int ToolNumber = vInterpretationDataChannel.CurrentSpindleIndex * FactoryBaseMvvm.GetController<InterpretationDataChannelsController>().ITEMSINSPINDLE + vInterpretationDataChannel.LastT;
                      
                        Channel vChannel = FactorySingleton.Instance.Cache.GetMachineStructure_(this.CodeElement.GetFirst()).Channels[vInterpretationDataChannel.IndexChannel];

                        IDictionary<int, ToolInformation> vTools = FactorySingleton.Instance.Cache.GetMachineStructure_(this.CodeElement.GetFirst()).ToolsInformation;

                        // For an unknown tool key both offsets stay 0, and the expressions below
                        // are still rewritten.
                        if (vTools.ContainsKey(ToolNumber))
                        {
                            IDictionary<string, GeometryValues> vGeometryTool = vTools[ToolNumber].Geometry;

                            // Geometry entries are matched by axis short name. The X-direction
                            // axis supplies the current zero, an AxisDirectionNull axis supplies
                            // the machining zero, and other directions are ignored. A later
                            // matching axis overwrites an earlier one.
                            foreach (var vAxis in vChannel.AxisChannel)
                            {
                                var FirstOrDefault = vGeometryTool.FirstOrDefault(s=>s.Key==vAxis.Value.Item2.ShortName);

                                if (FirstOrDefault.Value!=null)
                                {
                                    EnumAxisDirection direction = vAxis.Key;

                                    if (direction != EnumAxisDirection.AxisDirectionNull)
                                    {
                                        if (direction == EnumAxisDirection.AxisDirectionX)
                                        {
                                            valueCurrentZero = FirstOrDefault.Value.Value;
                                        }
                                    }
                                    else
                                    {
                                        valueMachiningZero = FirstOrDefault.Value.Value;
                                    }
                                }                             
                            }
                        }

                        // Every attribute except label is rewritten. Its value must contain at
                        // least two comma-separated parts, because parts 0 and 1 are replaced
                        // while any further parts are kept.
                        foreach (XmlAttribute attr in vNode.Attributes)
                        {
                            if (attr.Name != "label")
                            {
                                string[] texts = attr.Value.Split(',');
                                // Example with Zero 10, Calibrate 2 and current zero 3: -(12)-3 =
                                // -15, giving "(POS[X]+COMW[X])-(-15)".
                                texts[0] = string.Format("(POS[X]+COMW[X])-({0})", ((-(vChannel.SlavePositionAxisX.Axis.Zero + vChannel.SlavePositionAxisX.Axis.Calibrate) - valueCurrentZero)));
                                // The current zero is subtracted and added back, so it cancels
                                // out. With the numbers above and a machining zero of 4: -15-4+3 =
                                // -16.
                                texts[1] = string.Format("(POS[X]+COMW[X])-({0})", ((-(vChannel.SlavePositionAxisX.Axis.Zero + vChannel.SlavePositionAxisX.Axis.Calibrate) - valueCurrentZero) - (valueMachiningZero * 1) + valueCurrentZero));

                                // The joined list is wrapped with the FuncExp resource format
                                // before it replaces the attribute value.
                                attr.Value = string.Format(ResourcesFunctionsMessages.FuncExp, string.Join(",", texts)); 
                            }
                        }

                        // Saves the whole modified document, not only the matched element, as the
                        // new options of the machine structure.
                        Obnotec.TISIS.ExtendedOption.Saver.SystemSaver.Save(FactorySingleton.Instance.Cache.GetMachineStructure(this.CodeElement.GetFirst()), vXmlDocument.OuterXml);
                    }

                }
                else if (vInterpretationDataChannel.SelectedToolActive == 0)
                {
                    // Without the milling option the mode is switched on only when no tool is
                    // selected, as above.
                    vInterpretationDataChannel.RTCPActif = true;
                }
            }

            // Adds the code element as originator a second time, after all state changes.
            vInterpreterResult.AddOriginator(this.CodeElement.GetFirst());

            // The list comes from a pool and holds just this one result.
            List<InterpreterResult> vInterpreterResult_ = CollectionPoolInterpreterResult.New();

            vInterpreterResult_.AddFirst(vInterpreterResult);

            return vInterpreterResult_;
        }

        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            // A new instance is bound to the code element, so the prototype that CreateInstance is
            // called on stays unchanged.
            RTCPModeActivation vInit = new RTCPModeActivation();
            vInit.CodeElement = _FunctionCodeElement;

            return vInit;
        }

        /// <summary>
        /// Depth-first search below _mynode. A child matches only if it has more than one attribute
        /// and its label equals the fixed identifier, so an element whose only attribute is label
        /// never matches. A child that does not match is searched recursively. Returns null when
        /// nothing matches.
        /// </summary>
        private XmlNode RTCPModeActivation_AnalyseNode(XmlNode _mynode)
        {
            XmlNode vNodeFind=null;

            if (_mynode != null)
            {
                foreach (XmlNode chidlNode in _mynode.ChildNodes)
                {
                    if(chidlNode.Attributes != null && chidlNode.Attributes.Count>1)
                    {
                        foreach (XmlAttribute attr in chidlNode.Attributes)
                        {
                            if (attr.Name == "label")
                            {                               
                                if (attr.Value == "{5FA8DAF9-FE1B-4de5-AC7D-6CE334424148}")
                                {
                                    return chidlNode;
                                }
                            }                           
                        }
                    }

                    vNodeFind = RTCPModeActivation_AnalyseNode(chidlNode);

                    if (vNodeFind != null)
                    {
                        return vNodeFind;
                    }
                }
            }

            return vNodeFind;
        }
    }
}
