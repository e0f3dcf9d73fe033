/*
 * Defines an internal attribute that holds one nullability byte for a class, struct, interface,
 * delegate or method; it may be applied once per target and is not inherited.
 */
#pragma warning disable 

namespace System.Runtime.CompilerServices {
	[global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    	internal sealed class NullableContextAttribute : global::System.Attribute {
        	public readonly byte Flag;

        	public NullableContextAttribute (byte i) => Flag = i;
    }
}
