using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
  public abstract partial class SimpleFunction : IInterpretableFunction
  {
    #region Propiedades

      public Block Block { get; set; }

      /// <summary>
      /// Functions default to parallel interpretation across channels; subclasses that share state
      /// override this to false.
      /// </summary>
      public virtual bool Parallelizable { get { return true; } }

      public CodeElement CodeElement { get; set; }

    #endregion //Propiedades

    #region Metodos

    public abstract IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData);

    /// <summary>
    /// Crea una nueva instancia de la funcion a partir de su elemento de codigo
    /// </summary>
    /// <param name="_FunctionCodeElement">Elemento de codigo de la funcion</param>
    /// <returns>Nueva instancia de la funcion</returns>
    public abstract IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement);

    /// <summary>
    /// Metodo que se llamara cuando una funcion quiere suspender la interpretacion
    /// </summary>
    /// <param name="_InterpretationData">Datos de interpretacion</param>
    public virtual void SuspendInterpretation(InterpretationDataChannel _InterpretationData)
    {
      // Marks the channel suspended before registering, so the interpreter sees the suspension
      // even if this function is already in the resume list.
      _InterpretationData.IsSuspended = true;

      //Lo anadimos a la lista que continuara en la siguiente iteracion, en caso de no estar ya. Es posible que no este
      //en la siguiente iteracion, p.ej. porque un interpreter que esta continuando (un canal que se queda parado) se haya
      //posicionado en interpretar esta funcion otra vez
      if(!_InterpretationData.Interpreter.ResumeInterpretationFunctions.Contains(this))
      {
        // The Contains check keeps the function from being queued twice when a stopped channel's
        // interpreter has already repositioned on it.
        _InterpretationData.Interpreter.ResumeInterpretationFunctions.Add(this);
      }
    }

    /// <summary>
    /// Metodo que se llamara cuando se quiera continuar la interpretacion de esta funcion
    /// </summary>
    /// <param name="_InterpretationData">Datos de interpretacion</param>
    /// <returns>Indica si la interpretacion todavia no ha acabado</returns>
    public virtual bool ResumeInterpretation(InterpretationDataChannel _InterpretationData)
    {
      // The base implementation always reports unfinished work; subclasses that suspend must
      // override it to let interpretation end.
      return true;
    }

    /// <summary>
    /// Metodo que se llamara tras la interpretacion de la funcion
    /// </summary>
    /// <param name="_Result">Resultado de la funcion</param>
    /// <param name="_Results">Resultados de la interpretacion</param>
    public virtual void PostInterprete(InterpreterResult _Result, List<InterpreterResult> _Results)
    {
    }

    /// <summary>
    /// Método que sirve para recuperar el valor de un parámetro de función
    /// </summary>
    /// <typeparam name="T">Tipo del parámetro</typeparam>
    /// <param name="_Parameter">Parámetro</param>
    /// <param name="_InterpretationData">Datos de interpretación</param>
    /// <param name="_Result">LineResult que genera la función (puede ser nulo)</param>
    /// <returns>Valor del parámetro</returns>
    public T GetFunctionParameterValue<T>(FunctionParameter<T> _Parameter, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
    {
      // Stays default(T) only if a branch assigns nothing; every branch below either assigns or
      // throws.
      T OValueResult = default(T);

      if(_Parameter is VariableParameter<T>)
      {
        VariableParameter<T> OParameterCasted = _Parameter as VariableParameter<T>;

        try
        {
          // Passing a non-null result tells the memory read to suppress its own exception; with a
          // null result a missing variable throws here.
          bool BSuppressException = (_Result != null);
          var MachineMemory = _InterpretationData.InterpreterProcess.Interpreter.MachinesMemories[_InterpretationData.MemorySource];
          // Reads the variable from the data-variable area of the machine memory chosen by
          // MemorySource, then converts with Convert.ChangeType, so the stored value must be
          // IConvertible to T or this step throws and is reported as item-not-found below.
          OValueResult = (T)Convert.ChangeType(MachineMemory.GetMemoryValue(OParameterCasted.VariableNumber, MachineMemoryArea.DataVariables, true,
                                               BSuppressException), typeof(T));
        }
        catch(InterpreterException OException)
        {
          Obnotec.ISIS.ISOAnalyzer.EventLogger.ISOAnalyzerEventLogger.Save(OException);

          // Keeps a block already set by deeper code and only fills in this function's block when
          // none was attached.
          if(OException.Block == null)
          {
            OException.Block = this.Block;
          }

          //Relanzamos la excepción para que se abandone el programa actual
          throw OException;
        }
        catch(Exception OException)
        {
          // Any other failure (missing memory source key, conversion error) is logged and turned
          // into an item-not-found error that names the variable number.
          Obnotec.ISIS.ISOAnalyzer.EventLogger.ISOAnalyzerEventLogger.Save(OException);

          string FunctionName = "GetFunctionParameterValue";
          Block Block = this.Block;
          object[] ParametersArray = new object[1];
          ParametersArray[0] = string.Format("Variable number: {0}", OParameterCasted.VariableNumber);

          throw new InterpreterItemNotFoundException(FunctionName, Block, ParametersArray);
        }
      }
      else if(_Parameter is OperationParameter<T>)
      {
        OperationParameter<T> OParameterAsOperation = _Parameter as OperationParameter<T>;

        try
        {
          // Any exception other than InterpreterException, such as a failed conversion, is not
          // caught here and reaches the caller unchanged.
          OValueResult = (T)Convert.ChangeType(_InterpretationData.InterpreterProcess.Interpreter.ExecuteOperation(_InterpretationData, OParameterAsOperation.Operation), typeof(T));
        }
        catch(InterpreterException OException)
        {
          Obnotec.ISIS.ISOAnalyzer.EventLogger.ISOAnalyzerEventLogger.Save(OException);

          // Unlike the variable branch, the operation branch always overwrites the block with this
          // function's block.
          OException.Block = this.Block;

          //Relanzamos la excepción para que se abandone el programa actual
          throw OException;
        }
      }
      else //Será el valor directamente del parámetro
      {
        // Literal parameters return their stored value without touching machine memory.
        OValueResult = _Parameter.Value;
      }
        
      return OValueResult;
    }

    /// <summary>
    /// Metodo que se encarga de ver si todos los ejes del plano de trabajo están definidos
    /// </summary>
    /// <param name="_InterpretationData">Datos de interpretacion</param>
    /// <param name="_PlaneAxes">Ejes del plano de trabajo</param>
    /// <returns>True, si todos los ejes están definidos; False, en otro caso </returns>
    protected bool TestPlaneAxesPresent(InterpretationDataGeneral _InterpretationData, ref Tuple<Axis, Axis> _PlaneAxes)
    {
      // Stays false for any plane not handled by the switch.
      bool OTestPlaneAxesPresent = false;

      //Preparamos la ejecución en paralelo, cogemos el primer canal de las máquinas disponibles
      var OInterpretationDataChannel = _InterpretationData.GetInterpretationDataChannels().FirstOrDefault(_ => _.Key == _InterpretationData.InterpreterMachine).Value;

      EnumISOPlane WorkingPlaneType = OInterpretationDataChannel.WorkingPlane;
      Axis FirstPlaneAxis = null;
      Axis SecondPlaneAxis = null;
      // Each plane lists its axes in a fixed order (for example YXL gives Y first, then X);
      // callers read Item1 and Item2 as first and second plane axis, so the order of each pair
      // matters.
      switch(WorkingPlaneType)
      {
        case EnumISOPlane.XYH:
        {
          // Both directions must be present for the plane to count as defined; with only one
          // present the result is false and both tuple items stay null.
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.XH) && OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.YH))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.XH].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.YH].ToAxis();
          }
          break;
        }
        case EnumISOPlane.XZH:
        {
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.XH) && OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.ZH))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.XH].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.ZH].ToAxis();
          }
          break;
        }
        case EnumISOPlane.YZH:
        {
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.YH) && OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.ZH))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.YH].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.ZH].ToAxis();
          }
          break;
        }
        case EnumISOPlane.XYL:
        {
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.XL) && OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.YL))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.XL].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.YL].ToAxis();
          }
          break;
        }
        case EnumISOPlane.XZL:
        {
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.XL) && OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.ZL))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.XL].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.ZL].ToAxis();
          }
          break;
        }
        case EnumISOPlane.YZL:
        {
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.YL) && OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.ZL))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.YL].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.ZL].ToAxis();
          }
          break;
        }
        case EnumISOPlane.YXL:
        {
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.YL) && OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.XL))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.YL].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.XL].ToAxis();
          }
          break;
        }
        case EnumISOPlane.ZXL:
        {
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.ZL) && OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.XL))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.ZL].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.XL].ToAxis();
          }
          break;
        }
        case EnumISOPlane.ZYL:
        {
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.ZL) && OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.YL))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.ZL].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.YL].ToAxis();
          }
          break;
        }
        case EnumISOPlane.XPZPS:
        {
          if(OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.XPZL) &&
            OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.ZPZL))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.XPZL].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.ZPZL].ToAxis();
          }
          break;
        }
        case EnumISOPlane.XPZPSN:
        {
          if((OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.XPZP) &&
            OInterpretationDataChannel.PlaneAxesDirections.ContainsKey(EnumAxisDirection.ZPZP)))
          {
            OTestPlaneAxesPresent = true;
            FirstPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.XPZP].ToAxis();
            SecondPlaneAxis = OInterpretationDataChannel.PlaneAxesDirections[EnumAxisDirection.ZPZP].ToAxis();
          }
          break;
        }
      }
      // The ref tuple is always replaced, even on failure or an unlisted plane, so callers receive
      // (null, null) whenever the method returns false.
      _PlaneAxes = new Tuple<Axis, Axis>(FirstPlaneAxis, SecondPlaneAxis);

      return OTestPlaneAxesPresent;
    }

    /// <summary>
    /// Método que determina si existe un eje que está invertido y está en el plano de trabajo
    /// </summary>
    /// <param name="_InterpretationData">Datos de generales de interpretación</param>
    /// <returns>true, en caso positivo; false, en caso contrario</returns>
    public bool InversingAxis(InterpretationDataGeneral _InterpretationData)
    {
      // Returns true only when exactly one of the two working-plane operation axes is a piece
      // position or rotation axis.
      bool OInversingAxis = false;

      //Preparamos la ejecución en paralelo, cogemos el primer canal de las máquinas disponibles
      var OInterpretationDataChannel = _InterpretationData.GetInterpretationDataChannels().FirstOrDefault(_ => _.Key == _InterpretationData.InterpreterMachine).Value;

      EnumISOPlane WorkingPlaneType = OInterpretationDataChannel.WorkingPlane;
      Axis FirstPlaneOperationAxis = null;
      Axis SecondPlaneOperationAxis = null;

      // When the channel flags a working-plane error no axis is resolved and the method returns
      // false without looking at the piece.
      if(!OInterpretationDataChannel.WorkingPlaneErrorPresent)
      {
        switch(WorkingPlaneType)
        {
          case EnumISOPlane.XYH:
          {
            // The null-conditional leaves the axis null when the channel has no operation axis for
            // that direction; null axes are skipped in the counts below.
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.XH)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.YH)?.ToAxis();
            break;
          }
          case EnumISOPlane.XZH:
          {
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.XH)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.ZH)?.ToAxis();
            break;
          }
          case EnumISOPlane.YZH:
          {
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.YH)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.ZH)?.ToAxis();
            break;
          }
          case EnumISOPlane.XYL:
          {
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.XL)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.YL)?.ToAxis();
            break;
          }
          case EnumISOPlane.XZL:
          {
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.XL)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.ZL)?.ToAxis();
            break;
          }
          case EnumISOPlane.YZL:
          {
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.YL)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.ZL)?.ToAxis();
            break;
          }
          case EnumISOPlane.YXL:
          {
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.YL)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.XL)?.ToAxis();
            break;
          }
          case EnumISOPlane.ZXL:
          {
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.ZL)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.XL)?.ToAxis();
            break;
          }
          case EnumISOPlane.ZYL:
          {
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.ZL)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.YL)?.ToAxis();
            break;
          }
          case EnumISOPlane.XPZPS:
          // XPZPSN falls through to the XPZL/ZPZL directions here, while TestPlaneAxesPresent maps
          // it to XPZP/ZPZP; changing either switch changes which axes each method sees.
          case EnumISOPlane.XPZPSN:
          {
            FirstPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.XPZL)?.ToAxis();
            SecondPlaneOperationAxis = OInterpretationDataChannel.GetOperationAxisFromDirection(EnumAxisDirection.ZPZL)?.ToAxis();
            break;
          }
        }

        //Como la pieza 5 es doble, tenemos que saber si la pieza 6
        //está montada en un extremo del cubo donde está la 5
        //esta función ve si alguno de los ejes es el eje de posición
        //de la pieza 6
        int NumeroEjesInvertidos = 0; // 1 solo eje invertido, 2 no se puede
                                      // mas de 2 invertidos directamente no va bien.

        //El eje primero está invertido si es el eje de posición de la pieza 6
        if(OInterpretationDataChannel.IsPiece == EnumInterpretationIsPiece.PIECE_IS6
            || OInterpretationDataChannel.IsPiece == EnumInterpretationIsPiece.PIECE_IS6ON5)
        {
          if(FirstPlaneOperationAxis !=null )
          {
            // For piece 6 (alone or mounted on 5) matching the piece position or rotation axis is
            // enough, with no check against the stored PlaneAxes.
            if(FirstPlaneOperationAxis == OInterpretationDataChannel.MachineSetup.PiecePositionSystemAxis ||
               FirstPlaneOperationAxis == OInterpretationDataChannel.MachineSetup.PieceRotationSystemAxis)
            {
              NumeroEjesInvertidos ++;
            }
          }

          if(SecondPlaneOperationAxis !=null )
          {
            if(SecondPlaneOperationAxis == OInterpretationDataChannel.MachineSetup.PiecePositionSystemAxis ||
               SecondPlaneOperationAxis == OInterpretationDataChannel.MachineSetup.PieceRotationSystemAxis)
            {
              NumeroEjesInvertidos ++;
            }
          }
          // Only an odd count signals inversion: when both plane axes are position or rotation
          // axes of the piece, the two inversions cancel and the result stays false.
          if(NumeroEjesInvertidos == 1)
          {
            OInversingAxis = true;
          }
        }
        else
        {
          if(FirstPlaneOperationAxis !=null )
          {
            // Outside piece 6, an axis counts only if it is still the one stored in the channel's
            // PlaneAxes at the same slot and is also a piece position or rotation axis.
            if(OInterpretationDataChannel.PlaneAxes.Item1 == FirstPlaneOperationAxis &&
               (OInterpretationDataChannel.MachineSetup.PiecePositionSystemAxis == FirstPlaneOperationAxis || OInterpretationDataChannel.MachineSetup.PieceRotationSystemAxis == FirstPlaneOperationAxis))
            {
              NumeroEjesInvertidos ++;
            }
          }
          
          if(SecondPlaneOperationAxis !=null )
          {
            if(OInterpretationDataChannel.PlaneAxes.Item2 == SecondPlaneOperationAxis &&
              (OInterpretationDataChannel.MachineSetup.PiecePositionSystemAxis == SecondPlaneOperationAxis || OInterpretationDataChannel.MachineSetup.PieceRotationSystemAxis == SecondPlaneOperationAxis))
            {
              NumeroEjesInvertidos ++;
            }
          }
           
          if(NumeroEjesInvertidos == 1) //Si es 1 solo 1 lo estaba antes y
                                        //ahora sigue invertido. Si es 2 es decir
                                        //ambos, sigue siendo sin inversion
                                        // si es 0 es decir, ninguno overflow,
                                        //en ambos casos no ha cambiado.
          {
            OInversingAxis = true;
          }
        }
      }

      return OInversingAxis;
    }

    public override bool Equals(object obj)
    {
      // Exact runtime type must match, so two different SimpleFunction subclasses over the same
      // CodeElement and Block are never equal.
      if(obj == null || this.GetType() != obj.GetType()) return false;
      SimpleFunction OFunction = (SimpleFunction)obj;
      // If exactly one side has a CodeElement the instances differ; if both are null the reference
      // comparison on the next line treats them as equal.
      if((this.CodeElement != null || OFunction.CodeElement != null) && (this.CodeElement == null || OFunction.CodeElement == null)) return false;
      if(this.CodeElement != OFunction.CodeElement) return false;
      if((this.Block != null || OFunction.Block != null) && (this.Block == null || OFunction.Block == null)) return false;
      // Block is compared by reference with !=, so two functions on equal but distinct Block
      // instances are not equal; the null checks above only make the one-null case explicit.
      if(this.Block != OFunction.Block) return false;
      return true;
    }

    #endregion Metodos

    #region Properties

    /// <summary>
    /// Functions default to not waiting for other channels.
    /// </summary>
    public virtual EnumSynchronizationConstraint SynchronizationConstraint { get { return EnumSynchronizationConstraint.NoWait; } }

    #endregion Properties
  }
}
