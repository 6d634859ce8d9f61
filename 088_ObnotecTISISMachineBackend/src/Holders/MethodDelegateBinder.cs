/*
 * Fills the static delegate fields of a type with methods that run one given constructor on an
 * existing instance instead of allocating a new one. CreateMethodDelegates resolves its tokens
 * against the executing assembly's first module, which is cached when the type initializes. Each
 * emitted method takes a reference to the declaring type followed by the constructor's parameters.
 * It calls the constructor with the plain call opcode and returns nothing.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace Holders
{
    internal class MethodDelegateBinder
    {
        /// <summary>
        /// Handle used to resolve every token passed to CreateMethodDelegates.
        /// </summary>
        private static readonly ModuleHandle moduleHandle;

        static MethodDelegateBinder()
        {
            if( typeof( MulticastDelegate ) != null )
            {
                moduleHandle = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
            }
        }

        public MethodDelegateBinder()
        {
        }

        /// <summary>
        /// If declaringTypeToken equals 16777215, the constructor handle is resolved with no
        /// declaring type context; otherwise that type is supplied. Resolution errors propagate
        /// before any field is touched.
        /// </summary>
        public static void CreateMethodDelegates(int typeToken, int constructorToken, int declaringTypeToken)
        {
            Type holderType;
            ConstructorInfo constructor;
            try
            {
                var module = moduleHandle;
                holderType = Type.GetTypeFromHandle(module.ResolveTypeHandle(typeToken));
                if( declaringTypeToken == 16777215 )
                {
                    constructor = (ConstructorInfo)MethodBase.GetMethodFromHandle(module.ResolveMethodHandle(constructorToken));
                }
                else
                {
                    constructor = (ConstructorInfo)MethodBase.GetMethodFromHandle(module.ResolveMethodHandle(constructorToken), module.ResolveTypeHandle(declaringTypeToken));
                }
            }
            catch( Exception )
            {
                throw;
            }
            // Each non-public static field must be a void delegate taking a by-ref of the
            // declaring type and then the constructor's parameters.
            var fields = holderType.GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetField);
            foreach( var field in fields )
            {
                try
                {
                    var parameters = constructor.GetParameters();
                    // One extra slot holds the instance: a constructor with two parameters yields
                    // three dynamic-method parameters, the by-ref declaring type at index 0 and
                    // the rest shifted up by one.
                    int parameterCount = parameters.Length + 1;
                    Type[] parameterTypes = new Type[parameterCount];
                    parameterTypes[0] = constructor.DeclaringType.MakeByRefType();
                    for( int index = 1; index < parameterCount; index++ )
                    {
                        parameterTypes[ index ] = parameters[ index - 1 ].ParameterType;
                    }
                    // A null return type makes the method void; owning it by holderType with
                    // visibility checks skipped lets it call a non-public constructor.
                    DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, null, parameterTypes, holderType, true );
                    var generator = dynamicMethod.GetILGenerator();
                    // Argument 0, the by-ref instance, is loaded first so the call uses it as
                    // this.
                    if( parameterCount > 0 )
                    {
                        generator.Emit( OpCodes.Ldarg_0 );
                    }
                    if( parameterCount > 1 )
                    {
                        generator.Emit( OpCodes.Ldarg_1 );
                    }
                    if( parameterCount > 2 )
                    {
                        generator.Emit( OpCodes.Ldarg_2 );
                    }
                    if( parameterCount > 3 )
                    {
                        generator.Emit( OpCodes.Ldarg_3 );
                    }
                    if( parameterCount > 4 )
                    {
                        for( int argumentIndex = 4; argumentIndex < parameterCount; argumentIndex++ )
                        {
                            generator.Emit( OpCodes.Ldarg_S, ( byte )argumentIndex );
                        }
                    }
                    // call rather than newobj runs the constructor body on the referenced value in
                    // place without creating a new object.
                    generator.Emit( OpCodes.Call, constructor );
                    generator.Emit( OpCodes.Ret );
                    // A signature mismatch with the field's delegate type throws here, and the
                    // empty catch leaves that field null.
                    var createdDelegate = dynamicMethod.CreateDelegate( field.FieldType );
                    field.SetValue( null, createdDelegate );
                }
                catch( Exception )
                {
                }
            }
        }
    }
}
