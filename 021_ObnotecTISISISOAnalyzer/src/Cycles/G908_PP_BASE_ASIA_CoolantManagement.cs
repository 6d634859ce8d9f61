/*
 * Turns a G908 macro line into interface macros that switch the standard coolant, two
 * high-pressure pumps and four valves per pump on or off. CreateInstance builds a fresh object for
 * each code element. InterpreteFunction then clears the function text, loads every declared key
 * into its Int32 field through ControlAndInitializeParameters, and calls one handler for each key
 * the line actually contains. Each handler compares its field with zero and with one integer from
 * the embedded data reader, and adds an off macro, an on macro, or nothing. Fields are filled
 * before any handler reads them, and all valve keys are handled before the pump keys L and R.
 */
using System;
using System.Windows;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  /// <summary>
  /// Clase que representa la función de gestión del coolant
  /// </summary>
  [Function (HelpIdent = "G908", PostProcessor = true, Name = "ISOAnalyzerG908_CoolantManagementFunctionName")]
  [MacroParameters (KeyName = "A", ParameterName = "StandardCoolant",            LineOrder =  1, IsOptional = true,  Name = "ISOAnalyzerStandardCoolantName",               UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerStandardCoolantDescription",                   Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_A_PTO.png")]
  [MacroParameters (KeyName = "L", ParameterName = "CoolantHighPressurePump1",   LineOrder = 10, IsOptional = true,  Name = "ISOAnalyzerCoolantHighPressurePump1Name",       UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantHighPressurePump1Description",           Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_L_PTO.png")]
  [MacroParameters (KeyName = "M", ParameterName = "CoolantValveHighPressurePump1Valve1", LineOrder = 11, IsOptional = true,  Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve1Name", UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve1Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_M_PTO.png")]
  [MacroParameters (KeyName = "N", ParameterName = "CoolantValveHighPressurePump1Valve2", LineOrder = 12, IsOptional = true,  Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve2Name", UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve2Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_N_PTO.png")]
  [MacroParameters (KeyName = "O", ParameterName = "CoolantValveHighPressurePump1Valve3", LineOrder = 13, IsOptional = true,  Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve3Name", UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve3Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_O_PTO.png")]
  [MacroParameters (KeyName = "P", ParameterName = "CoolantValveHighPressurePump1Valve4", LineOrder = 14, IsOptional = true,  Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve4Name", UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve4Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_P_PTO.png")]
  [MacroParameters (KeyName = "R", ParameterName = "CoolantHighPressurePump2",   LineOrder = 15, IsOptional = true,  Name = "ISOAnalyzerCoolantHighPressurePump2Name",       UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantHighPressurePump2Description",           Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_R_PTO.png")]
  [MacroParameters (KeyName = "S", ParameterName = "CoolantValveHighPressurePump2Valve1", LineOrder = 16, IsOptional = true,  Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve1Name", UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve1Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_S_PTO.png")]
  [MacroParameters (KeyName = "T", ParameterName = "CoolantValveHighPressurePump2Valve2", LineOrder = 17, IsOptional = true,  Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve2Name", UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve2Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_T_PTO.png")]
  [MacroParameters (KeyName = "U", ParameterName = "CoolantValveHighPressurePump2Valve3", LineOrder = 18, IsOptional = true,  Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve3Name", UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve3Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_U_PTO.png")]
  [MacroParameters (KeyName = "V", ParameterName = "CoolantValveHighPressurePump2Valve4", LineOrder = 19, IsOptional = true,  Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve4Name", UnitType = EnumUnitType.None,            ParameterType = typeof (Int32), Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve4Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_V_PTO.png")]
  public partial class G908_PP_BASE_ASIA_CoolantManagement :MacroFunctionBase
  {
    // Parámetros internos de la función:
    protected Int32 m_StandardCoolant;
    // The pump fields hold the values of keys L and R. They are written only through the ref
    // arguments in ControlAndInitializeParameters and are read only by the two pump handlers.
    protected Int32 m_CoolantHighPressurePump1;
    protected Int32 m_CoolantHighPressurePump2;
    protected Int32 m_StandardCoolantValveToolSystem1;
    protected Int32 m_StandardCoolantValveToolSystem2;
    protected Int32 m_StandardCoolantValveExtractor;
    protected Int32 m_StandardCoolantValveCounterSpindle;
    protected Int32 m_StandardCoolantValveBlockBackOperation;
    protected Int32 m_StandardCoolantValveSlidingMetalSheet;
    protected Int32 m_StandardCoolantValveSlidingZ2;
    protected Int32 m_StandardCoolantValveCleaningToolSystem1And2;
    // The valve fields for keys M to P (pump 1) and S to V (pump 2) follow the same pattern:
    // AddParameter writes each one, and exactly one handler compares it.
    protected Int32 m_CoolantValveHighPressurePump1Valve1;
    protected Int32 m_CoolantValveHighPressurePump1Valve2;
    protected Int32 m_CoolantValveHighPressurePump1Valve3;
    protected Int32 m_CoolantValveHighPressurePump1Valve4;
    protected Int32 m_CoolantValveHighPressurePump2Valve1;
    protected Int32 m_CoolantValveHighPressurePump2Valve2;
    protected Int32 m_CoolantValveHighPressurePump2Valve3;
    protected Int32 m_CoolantValveHighPressurePump2Valve4;

    /// <summary>
    /// Constructor
    /// </summary>
    public G908_PP_BASE_ASIA_CoolantManagement ()
    {
    }

    /// <summary>
    /// Función auxiliar para instanciar la función
    /// </summary>
    public override IInterpretableFunction CreateInstance ( CodeElement _FunctionCodeElement)
    {
      // A new object per call keeps each code element's parameter values apart, because every
      // handler reads instance fields rather than arguments.
      G908_PP_BASE_ASIA_CoolantManagement oFunction = new G908_PP_BASE_ASIA_CoolantManagement ();

      // Asignamos el código base de la función
      oFunction.CreateInstanceBaseMacroFunction ( _FunctionCodeElement);

      // Devolvemos la función creada
      return oFunction;
    }

    /// <summary>
    /// Función que contiene la lógica de generación de código G
    /// </summary>
    protected override void InterpreteFunction ()
    {
      // Clean-up runs before parameters are read and before any macro is added, so the handlers
      // below add their macros after it.
      this.CleanUpFunctionText ();
      // This must come before every handler. An Int32 field that has not been filled is 0, which
      // matches each handler's zero test, so running a handler first would add its off macro
      // whatever the line said.
      this.ControlAndInitializeParameters ();

      // Gestion de standard coolant:
      if (this.ExistsMacroParameter ("A"))
      {
        // Whether key A is present, not its value, decides if the standard coolant handler runs.
        // When A is absent, nothing is added for the standard coolant.
        this.ManagementStandardCoolant ();
      }
    
      // Gestion de coolant de alta presión Pump 1 Valve 1:
      if (this.ExistsMacroParameter ("M"))
      {
        // Valves are handled for pump 1 first (M, N, O, P) and then for pump 2 (S, T, U, V). Each
        // runs only when its key appears on the line, so a line with just N adds at most one valve
        // macro.
        this.ManagementCoolantValveHighPressurePump1Valve1 ();
      }

      // Gestion de coolant de alta presión Pump 1 Valve 2:
      if (this.ExistsMacroParameter ("N"))
      {
        this.ManagementCoolantValveHighPressurePump1Valve2 ();
      }

      // Gestion de coolant de alta presión Pump 1 Valve 3:
      if (this.ExistsMacroParameter ("O"))
      {
        this.ManagementCoolantValveHighPressurePump1Valve3 ();
      }

      // Gestion de coolant de alta presión Pump 1 Valve 4:
      if (this.ExistsMacroParameter ("P"))
      {
        // P is the last valve of pump 1. Its handler differs from M's only in the field it reads
        // and the embedded values it uses.
        this.ManagementCoolantValveHighPressurePump1Valve4 ();
      }

      // Gestion de coolant de alta presión Pump 2 Valve 1:
      if (this.ExistsMacroParameter ("S"))
      {
        // Pump 2 valves start here, still before either pump key is looked at.
        this.ManagementCoolantValveHighPressurePump2Valve1 ();
      }

      // Gestion de coolant de alta presión Pump 2 Valve 2:
      if (this.ExistsMacroParameter ("T"))
      {
        this.ManagementCoolantValveHighPressurePump2Valve2 ();
      }

      // Gestion de coolant de alta presión Pump 2 Valve 3:
      if (this.ExistsMacroParameter ("U"))
      {
        this.ManagementCoolantValveHighPressurePump2Valve3 ();
      }

      // Gestion de coolant de alta presión Pump 2 Valve 4:
      if (this.ExistsMacroParameter ("V"))
      {
        // V is the last valve check. After it, only the pump keys remain.
        this.ManagementCoolantValveHighPressurePump2Valve4 ();
      }

      // Gestion de coolant de alta presión Pompes 1:
      if (this.ExistsMacroParameter ("L"))
      {
        // Pump keys are checked after all valve keys. For a line that carries both L and M, the
        // valve macro is requested before the pump macro, even though L has the lower LineOrder in
        // the attributes.
        this.ManagementCoolantHighPressurePump1 ();
      }

      // Gestion de coolant de alta presión Pompes 2:
      if (this.ExistsMacroParameter ("R"))
      {
        // Key R does for the second pump what L does for the first. When present, its macro is the
        // last one this function requests.
        this.ManagementCoolantHighPressurePump2 ();
      }
    }

    /// <summary>
    /// Control and initialize parameters
    /// </summary>
    protected virtual void ControlAndInitializeParameters ()
    {
      // Base parameters are set up before any keyed parameter is registered.
      this.InitializeBaseParameters ();

      // Each call binds a key letter to its field by ref. The two flags come from testing embedded
      // integers against zero, and the null, the double and the final integer are passed as read.
      // The key letters here must match both the MacroParameters attributes and the
      // ExistsMacroParameter checks; a key checked but not registered would reach its handler with
      // the field still at 0.
      this.AddParameter ( ref m_StandardCoolant,                     "A", ServiceLocator.EmbeddedDataReader.ReadInt32 (128348) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128352) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128356), ServiceLocator.EmbeddedDataReader.ReadInt32 (128364));
      // L is registered right after A, matching its position among the attributes. Its embedded
      // values follow the same four-read pattern as every other key.
      this.AddParameter ( ref m_CoolantHighPressurePump1,            "L", ServiceLocator.EmbeddedDataReader.ReadInt32 (128368) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128372) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128376), ServiceLocator.EmbeddedDataReader.ReadInt32 (128384));
      this.AddParameter ( ref m_CoolantValveHighPressurePump1Valve1, "M", ServiceLocator.EmbeddedDataReader.ReadInt32 (128388) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128392) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128396), ServiceLocator.EmbeddedDataReader.ReadInt32 (128404));
      this.AddParameter ( ref m_CoolantValveHighPressurePump1Valve2, "N", ServiceLocator.EmbeddedDataReader.ReadInt32 (128408) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128412) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128416), ServiceLocator.EmbeddedDataReader.ReadInt32 (128424));
      this.AddParameter ( ref m_CoolantValveHighPressurePump1Valve3, "O", ServiceLocator.EmbeddedDataReader.ReadInt32 (128428) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128432) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128436), ServiceLocator.EmbeddedDataReader.ReadInt32 (128444));
      this.AddParameter ( ref m_CoolantValveHighPressurePump1Valve4, "P", ServiceLocator.EmbeddedDataReader.ReadInt32 (128448) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128452) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128456), ServiceLocator.EmbeddedDataReader.ReadInt32 (128464));
      // R is registered between the pump 1 valves and the pump 2 valves, in the same order as the
      // LineOrder values 15, 14 and 16 given in the attributes.
      this.AddParameter ( ref m_CoolantHighPressurePump2,            "R", ServiceLocator.EmbeddedDataReader.ReadInt32 (128468) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128472) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128476), ServiceLocator.EmbeddedDataReader.ReadInt32 (128484));
      this.AddParameter ( ref m_CoolantValveHighPressurePump2Valve1, "S", ServiceLocator.EmbeddedDataReader.ReadInt32 (128488) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128492) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128496), ServiceLocator.EmbeddedDataReader.ReadInt32 (128504));
      this.AddParameter ( ref m_CoolantValveHighPressurePump2Valve2, "T", ServiceLocator.EmbeddedDataReader.ReadInt32 (128508) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128512) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128516), ServiceLocator.EmbeddedDataReader.ReadInt32 (128524));
      this.AddParameter ( ref m_CoolantValveHighPressurePump2Valve3, "U", ServiceLocator.EmbeddedDataReader.ReadInt32 (128528) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128532) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128536), ServiceLocator.EmbeddedDataReader.ReadInt32 (128544));
      // V is the last key registered. Any key added to the attributes needs its own AddParameter
      // call here before a handler can read it.
      this.AddParameter ( ref m_CoolantValveHighPressurePump2Valve4, "V", ServiceLocator.EmbeddedDataReader.ReadInt32 (128548) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 (128552) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble (128556), ServiceLocator.EmbeddedDataReader.ReadInt32 (128564));
    }

    /// <summary>
    /// Lógica de gestión del Standard Coolant
    /// </summary>
    protected void ManagementStandardCoolant ()
    {
      // EL PARÁMETRO TIENE QUE ESTAR OMITIDO O BIEN EL PARÁMETRO DEBE TENER CERO COMO VALOR.
      if (m_StandardCoolant == 0)
      {
        // Apagamos el coolant principal
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128568));
      }
      else if (m_StandardCoolant == ServiceLocator.EmbeddedDataReader.ReadInt32 (128572))
      {
        // Encendemos el coolant principal
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128576));
      }
    }

    // The pump 1 handler runs only for key L. A value of 0 adds the off macro, a value equal to
    // the embedded comparison integer adds the on macro, and any other value adds nothing. For
    // example, L7 adds no macro unless the comparison integer is also 7.
    private void ManagementCoolantHighPressurePump1 ()
    {
      // Zero is tested before the comparison integer, so 0 always takes the off branch. The
      // comparison integer is read again on every call rather than kept in a field.
      if (m_CoolantHighPressurePump1 == 0)
      { 
        // Apagamos la presión 1
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128580));
      }
      else if (m_CoolantHighPressurePump1 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128584))
      {
        // Encendemos la presión 1
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128588));
      }
    }

    // The pump 2 handler works like the pump 1 handler, but it reads m_CoolantHighPressurePump2
    // and uses its own embedded values for the comparison and both macros.
    private void ManagementCoolantHighPressurePump2 ()
    {
      // R0 adds the off macro for pump 2. Only a value equal to the embedded comparison integer
      // turns it on.
      if (m_CoolantHighPressurePump2 == 0)
      { 
        // Apagamos la presión 2
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128592));
      }
      else if (m_CoolantHighPressurePump2 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128596))
      {
        // Encendemos la presión 2
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128600));
      }
    }

    // Valve handlers work like the pump handlers: each reads one field filled from its key and
    // adds at most one interface macro.
    private void ManagementCoolantValveHighPressurePump1Valve1 ()
    {
      // With M0 the off macro for this valve is added. With M equal to the embedded comparison
      // integer the on macro is added instead, and any other value leaves the function text
      // unchanged.
      if (m_CoolantValveHighPressurePump1Valve1 == 0)
      {
        // Apagamos la presión 1 valve 1
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128604));
      }
      else if (m_CoolantValveHighPressurePump1Valve1 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128608))
      {
        // Encendemos la presión 1 valve 1
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128612));
      }
    }

    // This handles key N, the second valve of pump 1. Its three embedded reads are separate from
    // those of every other handler, so changing them affects no other valve.
    private void ManagementCoolantValveHighPressurePump1Valve2 ()
    {
      // Zero again takes priority over the embedded comparison integer.
      if (m_CoolantValveHighPressurePump1Valve2 == 0)
      {
        // Apagamos la presión 1 valve 2
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128616));
      }
      else if (m_CoolantValveHighPressurePump1Valve2 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128620))
      {
        // Encendemos la presión 1 valve 2
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128624));
      }
    }

    // This handles key O for pump 1 valve 3.
    private void ManagementCoolantValveHighPressurePump1Valve3 ()
    {
      // Any nonzero value that differs from the comparison integer is ignored silently, with no
      // error and no macro.
      if (m_CoolantValveHighPressurePump1Valve3 == 0)
      {
        // Apagamos la presión 1 valve 3
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128628));
      }
      else if (m_CoolantValveHighPressurePump1Valve3 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128632))
      {
        // Encendemos la presión 1 valve 3
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128636));
      }
    }

    // This handles key P for pump 1 valve 4, the last valve whose handler runs before the pump 2
    // valves.
    private void ManagementCoolantValveHighPressurePump1Valve4 ()
    {
      // As in the other valve handlers, the comparison integer is fetched only when the field is
      // not zero.
      if (m_CoolantValveHighPressurePump1Valve4 == 0)
      {
        // Apagamos la presión 1 valve 4
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128640));
      }
      else if (m_CoolantValveHighPressurePump1Valve4 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128644))
      {
        // Encendemos la presión 1 valve 4
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128648));
      }
    }

    // This handles key S, the first valve of pump 2. It runs before the pump 2 handler, which
    // reads R.
    private void ManagementCoolantValveHighPressurePump2Valve1 ()
    {
      // S0 adds the off macro. S equal to the embedded comparison integer adds the on macro.
      if (m_CoolantValveHighPressurePump2Valve1 == 0)
      {
        // Apagamos la presión 2 valve 1
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128652));
      }
      else if (m_CoolantValveHighPressurePump2Valve1 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128656))
      {
        // Encendemos la presión 2 valve 1
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128660));
      }
    }

    // This handles key T for pump 2 valve 2.
    private void ManagementCoolantValveHighPressurePump2Valve2 ()
    {
      // The outcome depends only on this field. The state of the pump or of other valves is not
      // consulted.
      if (m_CoolantValveHighPressurePump2Valve2 == 0)
      {
        // Apagamos la presión 2 valve 2
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128664));
      }
      else if (m_CoolantValveHighPressurePump2Valve2 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128668))
      {
        // Encendemos la presión 2 valve 2
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128672));
      }
    }

    // This handles key U for pump 2 valve 3.
    private void ManagementCoolantValveHighPressurePump2Valve3 ()
    {
      // Zero selects the off macro, the matching embedded integer selects the on macro, and any
      // other value adds nothing.
      if (m_CoolantValveHighPressurePump2Valve3 == 0)
      {
        // Apagamos la presión 2 valve 3
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128676));
      }
      else if (m_CoolantValveHighPressurePump2Valve3 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128680))
      {
        // Encendemos la presión 2 valve 3
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128684));
      }
    }

    // This handles key V for pump 2 valve 4, the last valve handler InterpreteFunction calls.
    private void ManagementCoolantValveHighPressurePump2Valve4 ()
    {
      // When V is present and 0, the off macro for this valve is added before any pump macro from
      // L or R.
      if (m_CoolantValveHighPressurePump2Valve4 == 0)
      {
        // Apagamos la presión 2 valve 4
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128688));
      }
      else if (m_CoolantValveHighPressurePump2Valve4 == ServiceLocator.EmbeddedDataReader.ReadInt32 (128692))
      {
        // Encendemos la presión 2 valve 4
        this.AddInterfaceMacro ( ServiceLocator.EmbeddedDataReader.ReadInt32 (128696));
      }
    }
  }
} // namespace Obnotec.TISIS.ISOAnalyzer.Cycles
