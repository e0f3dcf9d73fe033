/*
 * Defines an internal attribute that stores nullability flags as a byte array; it may be applied
 * once per target and is not inherited by derived types.
 */
#pragma warning disable 

namespace System.Runtime.CompilerServices {
	[global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Event | global::System.AttributeTargets.Field | global::System.AttributeTargets.GenericParameter | global::System.AttributeTargets.Parameter | global::System.AttributeTargets.Property | global::System.AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    	internal sealed class NullableAttribute : global::System.Attribute {
        	public readonly byte[] NullableFlags;

        	/// <summary>
        	/// The single-byte form wraps its value in a one-element array, so 1 becomes {1}.
        	/// </summary>
        	public NullableAttribute (byte i) => NullableFlags = new byte[]{i};

        	/// <summary>
        	/// Keeps the caller's array reference itself, not a copy.
        	/// </summary>
        	public NullableAttribute (byte[] i) => NullableFlags = i;
    }
}
