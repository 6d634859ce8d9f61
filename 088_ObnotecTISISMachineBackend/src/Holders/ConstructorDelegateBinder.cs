/*
 * Fills the static delegate fields of a type with factories that each call one given constructor.
 * CreateConstructorDelegates resolves its metadata tokens against the module cached by the static
 * constructor, so the type and constructor must come from that module. For each non-public static
 * field, it emits a dynamic method that passes its arguments straight through, runs newobj on the
 * constructor and returns the new object. That method then becomes a delegate of the field's own
 * type.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace Holders
{
    internal class ConstructorDelegateBinder
    {
        /// <summary>
        /// Handle of the executing assembly's first module; every token given to
        /// CreateConstructorDelegates is resolved against it.
        /// </summary>
        private static readonly ModuleHandle moduleHandle;

        static ConstructorDelegateBinder()
        {
            if( typeof( MulticastDelegate ) != null )
            {
                moduleHandle = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
            }
        }

        public ConstructorDelegateBinder()
        {
        }

        /// <summary>
        /// typeToken names the type whose fields receive delegates and constructorToken names the
        /// constructor; unless declaringTypeToken equals 16777215, it is passed as the declaring
        /// type context when the constructor handle is resolved.
        /// </summary>
        public static void CreateConstructorDelegates(int typeToken, int constructorToken, int declaringTypeToken)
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
                // A token that fails to resolve ends the call before any field is assigned.
                throw;
            }
            // Every non-public static field is a target, so each must be a delegate type matching
            // the constructor's parameters and returning its declaring type.
            var fields = holderType.GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetField);
            foreach( var field in fields )
            {
                try
                {
                    var parameters = constructor.GetParameters();
                    int parameterCount = parameters.Length;
                    Type[] parameterTypes = new Type[parameterCount];
                    for( int index = 0; index < parameterCount; index++ )
                    {
                        parameterTypes[ index ] = parameters[ index ].ParameterType;
                    }
                    // Owning the method by holderType and skipping visibility checks lets the
                    // emitted code reach a non-public constructor.
                    DynamicMethod dynamicMethod = new DynamicMethod( string.Empty, constructor.DeclaringType, parameterTypes, holderType, true );
                    var generator = dynamicMethod.GetILGenerator();
                    // Arguments load in order: three parameters emit ldarg.0, ldarg.1, ldarg.2,
                    // and from the fifth on the short form with an explicit index is used.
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
                    generator.Emit( OpCodes.Newobj, constructor );
                    generator.Emit( OpCodes.Ret );
                    // CreateDelegate throws when the field's delegate signature does not match; the
                    // empty catch then leaves that field unset (null).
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
