/*
 * Interprets a G908 coolant-management macro call for the ISO analyzer. It declares eleven
 * optional integer parameters keyed by letters and reads each one into a field. For each parameter
 * the call actually supplies, it either adds an analyzer text symbol (parameter A) or adds an M
 * code at the After position (the pump and valve parameters). InterpreteFunction must call
 * ControlAndInitializeParameters first, because every later branch reads the fields that method
 * fills. Only the values 0 and 1 produce output; any other value passes silently with nothing
 * added.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Macros;
	
    // Each attribute declares one optional int parameter with no unit, plus resource keys and an
    // image for the assistant. LineOrder groups each pump with its valves: A=1, L=10, M–P=11–14,
    // R=15, S–V=16–19. This display order differs from the order in which InterpreteFunction acts
    // on the parameters.
    [MacroParametersAttribute(
		KeyName = "A", 
		LineOrder = 1, 
		Name = "ISOAnalyzerStandardCoolantName",  
		Description = "ISOAnalyzerStandardCoolantDescription",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_A_PTO.png",  
		ParameterName = "StandardCoolant",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "L", 
		LineOrder = 10, 
		Name = "ISOAnalyzerCoolantHighPressurePump1Name",  
		Description = "ISOAnalyzerCoolantHighPressurePump1Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_L_PTO.png",  
		ParameterName = "CoolantHighPressurePump1",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "R", 
		LineOrder = 15, 
		Name = "ISOAnalyzerCoolantHighPressurePump2Name",  
		Description = "ISOAnalyzerCoolantHighPressurePump2Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_R_PTO.png",  
		ParameterName = "CoolantHighPressurePump2",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "M", 
		LineOrder = 11, 
		Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve1Name",  
		Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve1Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_M_PTO.png",  
		ParameterName = "CoolantValveHighPressurePump1Valve1",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "N", 
		LineOrder = 12, 
		Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve2Name",  
		Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve2Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_N_PTO.png",  
		ParameterName = "CoolantValveHighPressurePump1Valve2",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "O", 
		LineOrder = 13, 
		Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve3Name",  
		Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve3Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_O_PTO.png",  
		ParameterName = "CoolantValveHighPressurePump1Valve3",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "P", 
		LineOrder = 14, 
		Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve4Name",  
		Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve4Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_P_PTO.png",  
		ParameterName = "CoolantValveHighPressurePump1Valve4",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "S", 
		LineOrder = 16, 
		Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve1Name",  
		Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve1Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_S_PTO.png",  
		ParameterName = "CoolantValveHighPressurePump2Valve1",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "T", 
		LineOrder = 17, 
		Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve2Name",  
		Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve2Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_T_PTO.png",  
		ParameterName = "CoolantValveHighPressurePump2Valve2",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "U", 
		LineOrder = 18, 
		Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve3Name",  
		Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve3Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_U_PTO.png",  
		ParameterName = "CoolantValveHighPressurePump2Valve3",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]

    [MacroParametersAttribute(
		KeyName = "V", 
		LineOrder = 19, 
		Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve4Name",  
		Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve4Description",  
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_V_PTO.png",  
		ParameterName = "CoolantValveHighPressurePump2Valve4",  
		IsOptional = true,  
		ParameterType = typeof(int),  
		UnitType = EnumUnitType.None)]
    
	[Function(
		Name = "ISOAnalyzerG908_CoolantManagementFunctionName",
		HelpIdent = "G908")]

    public abstract partial class G908_BASE_CoolantManagement : MacroFunctionBase
    {

        #region Data members

        // Initial parameters of function (do not display information in ISO Analyzer special period).

        protected int m_StandardCoolant;
        // Filled from parameter L. In EnableCoolantHighPressurePump1, the value 0 selects M1746,
        // the value 1 selects M1745, and other values select nothing.
        protected int m_CoolantHighPressurePump1;
        // Filled from parameter R. The value 0 selects M1748 and the value 1 selects M1747.
        protected int m_CoolantHighPressurePump2;
       
		// Additional data members for working with standard coolant.

        protected int m_StandardCoolantValveToolSystem1;
        protected int m_StandardCoolantValveToolSystem2;
        protected int m_StandardCoolantValveExtractor;
        protected int m_StandardCoolantValveCounterSpindle;
        protected int m_StandardCoolantValveBlockBackOperation;
        protected int m_StandardCoolantValveSlidingMetalSheet;
        protected int m_StandardCoolantValveSlidingZ2;
        protected int m_StandardCoolantValveCleaningToolSystem1And2;

        // Additional data members for working with high pressure coolant pump 1.

        protected int m_CoolantValveHighPressurePump1Valve1;
        // Filled from parameters M, N, O and P, in that order, by ControlAndInitializeParameters.
        // Each field is then tested on its own, so any mix of 0 and 1 values is allowed.
        protected int m_CoolantValveHighPressurePump1Valve2;
        protected int m_CoolantValveHighPressurePump1Valve3;
        protected int m_CoolantValveHighPressurePump1Valve4;

        // Additional data members for working with high pressure coolant pump 2.

        protected int m_CoolantValveHighPressurePump2Valve1;
        // Filled from parameters S, T, U and V. Their code pairs do not run in sequence: valve 1
        // uses M1727/M1728, valves 2 and 3 use M1719–M1722, and valve 4 uses M1729/M1730.
        protected int m_CoolantValveHighPressurePump2Valve2;
        protected int m_CoolantValveHighPressurePump2Valve3;
        protected int m_CoolantValveHighPressurePump2Valve4;

        #endregion //Data members

        #region Constructors

        // The class is abstract, so only derived classes reach this empty constructor. Fields keep
        // their default of 0 until ControlAndInitializeParameters runs.
        protected G908_BASE_CoolantManagement()
        {

        }

        #endregion //Constructors

        #region Interpreter

        /// <summary>
        /// Cette méthode contient le code d'interpretation du module.
        /// Pensez à utiliser les propriétés et méthode "Get..." pour 
        /// récupérer les paramètres de la fonction, les champs du  
        /// bloc contenant la fonction, ... .
        /// </summary>
        protected override void InterpreteFunction()
        {
            // Initialisations des variables.

            this.ControlAndInitializeParameters();

            // Programmation des paramètres renseignés.

            if(this.ParameterExist(VA))
            {
                // Parameter A only produces an analyzer text symbol and never a post code. It is
                // handled before any valve or pump parameter.
                this.ManagementStandardCoolant();
            }

            // Pump 1 valves are checked in M, N, O, P order, and each check is independent. For
            // example, M=1 with N=0 requests M1715 and then M1718.
            if (this.ParameterExist(VM))
            {
                // The field used here was filled earlier from ParameterKeys.VM. ParameterExist
                // gates the call, so a value read for an absent parameter never reaches this
                // method.
                this.EnableCoolantValveHighPressurePump1Valve1();
            }

            if (this.ParameterExist(VN))
            {
                this.EnableCoolantValveHighPressurePump1Valve2();
            }

            if (this.ParameterExist(VO))
            {
                this.EnableCoolantValveHighPressurePump1Valve3();
            }

            if (this.ParameterExist(VP))
            {
                this.EnableCoolantValveHighPressurePump1Valve4();
            }

            // Pump 2 valves follow in S, T, U, V order, after all pump 1 valves.
            if (this.ParameterExist(VS))
            {
                this.EnableCoolantValveHighPressurePump2Valve1();
            }

            if (this.ParameterExist(VT))
            {
                // With T=0, this call requests M1720.
                this.EnableCoolantValveHighPressurePump2Valve2();
            }

            if (this.ParameterExist(VU))
            {
                this.EnableCoolantValveHighPressurePump2Valve3();
            }

            if (this.ParameterExist(VV))
            {
                this.EnableCoolantValveHighPressurePump2Valve4();
            } 

			// The pump switches are requested only after every valve code. For example, L=1 with
			// M=1 sends M1715 to AddPostCodeAtPosition before M1745. Moving these blocks changes
			// that order.
			if (this.ParameterExist(VL))
            {
                this.EnableCoolantHighPressurePump1();
            }
			
			// Pump 2 comes last in the sequence. For example, R=0 requests M1748 after any L code.
			if (this.ParameterExist(VR))
            {
                this.EnableCoolantHighPressurePump2();
            }
            
        }


        /// <summary>
        /// Method that initialize the data members.
        /// </summary>
        protected virtual void ControlAndInitializeParameters()
        {
            // Runs before any FillParameterInt call. An override of this virtual method that calls
            // the base keeps that order.
            this.InitializeStandardCoolantValve();

            // The out argument means the language requires the field to be assigned when
            // FillParameterInt returns normally. Whether the value is then acted on depends only
            // on the matching ParameterExist test in InterpreteFunction.
            this.FillParameterInt(out m_StandardCoolant, ParameterKeys.VA, false, true, isIntOra: true);

            // L is read second but acted on near the end. The read order follows the
            // pump-then-valves grouping, while the action order puts the valves before the pumps.
            this.FillParameterInt(out m_CoolantHighPressurePump1, ParameterKeys.VL, false, true, isIntOra: true);

            this.FillParameterInt(out m_CoolantValveHighPressurePump1Valve1, ParameterKeys.VM, false, true, isIntOra: true);

            this.FillParameterInt(out m_CoolantValveHighPressurePump1Valve2, ParameterKeys.VN, false, true, isIntOra: true);

            this.FillParameterInt(out m_CoolantValveHighPressurePump1Valve3, ParameterKeys.VO, false, true, isIntOra: true);

            this.FillParameterInt(out m_CoolantValveHighPressurePump1Valve4, ParameterKeys.VP, false, true, isIntOra: true);

            // R is read after the four pump 1 valves, mirroring LineOrder 15 in the attribute
            // list.
            this.FillParameterInt(out m_CoolantHighPressurePump2, ParameterKeys.VR, false, true, isIntOra: true);

            this.FillParameterInt(out m_CoolantValveHighPressurePump2Valve1, ParameterKeys.VS, false, true, isIntOra: true);

            this.FillParameterInt(out m_CoolantValveHighPressurePump2Valve2, ParameterKeys.VT, false, true, isIntOra: true);

            this.FillParameterInt(out m_CoolantValveHighPressurePump2Valve3, ParameterKeys.VU, false, true, isIntOra: true);

            // Every parameter declared by the class attributes is read here, eleven reads in all.
            this.FillParameterInt(out m_CoolantValveHighPressurePump2Valve4, ParameterKeys.VV, false, true, isIntOra: true);
        }


        /// <summary>
        /// Method that annotates the standard coolant state.
        /// </summary>
        protected void ManagementStandardCoolant()
        {
            // Only 0 and 1 produce a symbol here. For example, A=2 adds nothing and raises nothing
            // in this method.
            if (m_StandardCoolant == 0)
            {
                // A=0 adds the halt text. The single string carries French and English wording
                // together.
                this.AddISOAnalyzerSymbolString("Arrêt de l'évacuation de la lubrification standard / evacuation standard cooling / halt the standard cooling evacuation", null);
            }
            else if(m_StandardCoolant == 1)
            {
                // A=1 adds the evacuation text instead of the halt text.
                this.AddISOAnalyzerSymbolString("Evacuation de la lubrification standard / evacuation standard cooling / standard cooling evacuation", null);
            }
           
        }

        // Translates parameter L into one M code. The French and English text "Non
        // utilisé"/"Unused" is passed with every code this class adds.
        private void EnableCoolantHighPressurePump1()
        {
            // The value 0 maps to the even code of the pair and the value 1 to the odd code just
            // below it. The same pattern holds for every Enable method in this class.
            if (m_CoolantHighPressurePump1 == 0)
            {
                // With L=0, M1746 is added at PostCodePosition.After.
                this.AddPostCodeAtPosition("M1746", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantHighPressurePump1 == 1)
            {
                this.AddPostCodeAtPosition("M1745", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }

        // Same scheme as pump 1, using the pair M1747/M1748 for parameter R.
        private void EnableCoolantHighPressurePump2()
        {
            if (m_CoolantHighPressurePump2 == 0)
            {
                // With R=0, M1748 is added.
                this.AddPostCodeAtPosition("M1748", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantHighPressurePump2 == 1)
            {
                this.AddPostCodeAtPosition("M1747", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }

        // Translates parameter M into the pair M1715/M1716.
        private void EnableCoolantValveHighPressurePump1Valve1()
        {
            if (m_CoolantValveHighPressurePump1Valve1 == 0)
            {
                // With M=0, M1716 is added.
                this.AddPostCodeAtPosition("M1716", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantValveHighPressurePump1Valve1 == 1)
            {
                this.AddPostCodeAtPosition("M1715", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }

        // Translates parameter N into the pair M1717/M1718.
        private void EnableCoolantValveHighPressurePump1Valve2()
        {
            if (m_CoolantValveHighPressurePump1Valve2 == 0)
            {
                this.AddPostCodeAtPosition("M1718", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantValveHighPressurePump1Valve2 == 1)
            {
                this.AddPostCodeAtPosition("M1717", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }

        // Translates parameter O into the pair M1723/M1724, not the next pair after N.
        private void EnableCoolantValveHighPressurePump1Valve3()
        {
            if (m_CoolantValveHighPressurePump1Valve3 == 0)
            {
                // With O=0, M1724 is added.
                this.AddPostCodeAtPosition("M1724", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantValveHighPressurePump1Valve3 == 1)
            {
                this.AddPostCodeAtPosition("M1723", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }

        // Translates parameter P into the pair M1725/M1726.
        private void EnableCoolantValveHighPressurePump1Valve4()
        {
            if (m_CoolantValveHighPressurePump1Valve4 == 0)
            {
                this.AddPostCodeAtPosition("M1726", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantValveHighPressurePump1Valve4 == 1)
            {
                // With P=1, M1725 is added.
                this.AddPostCodeAtPosition("M1725", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }

        // Translates parameter S into the pair M1727/M1728.
        private void EnableCoolantValveHighPressurePump2Valve1()
        {
            if (m_CoolantValveHighPressurePump2Valve1 == 0)
            {
                // With S=0, M1728 is added.
                this.AddPostCodeAtPosition("M1728", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantValveHighPressurePump2Valve1 == 1)
            {
                this.AddPostCodeAtPosition("M1727", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }

        // Translates parameter T into the pair M1719/M1720.
        private void EnableCoolantValveHighPressurePump2Valve2()
        {
            if (m_CoolantValveHighPressurePump2Valve2 == 0)
            {
                this.AddPostCodeAtPosition("M1720", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantValveHighPressurePump2Valve2 == 1)
            {
                // With T=1, M1719 is added.
                this.AddPostCodeAtPosition("M1719", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }

        // Translates parameter U into the pair M1721/M1722.
        private void EnableCoolantValveHighPressurePump2Valve3()
        {
            if (m_CoolantValveHighPressurePump2Valve3 == 0)
            {
                this.AddPostCodeAtPosition("M1722", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantValveHighPressurePump2Valve3 == 1)
            {
                // With U=1, M1721 is added.
                this.AddPostCodeAtPosition("M1721", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }

        // Translates parameter V into the pair M1729/M1730.
        private void EnableCoolantValveHighPressurePump2Valve4()
        {
            if (m_CoolantValveHighPressurePump2Valve4 == 0)
            {
                // With V=0, M1730 is added. This is the last valve code before the pump blocks in
                // InterpreteFunction.
                this.AddPostCodeAtPosition("M1730", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
            else if (m_CoolantValveHighPressurePump2Valve4 == 1)
            {
                // With V=1, M1729 is added. A value outside 0 and 1 falls through both branches
                // and adds no code.
                this.AddPostCodeAtPosition("M1729", PostCodePosition.After, "Non utilisé", "Unused", null, null);
            }
        }
        #endregion //Interpreter
    }
}
