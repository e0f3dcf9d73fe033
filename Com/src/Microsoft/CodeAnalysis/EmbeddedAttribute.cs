/*
 * Declares an empty, sealed marker attribute visible only inside this assembly.
 */
#pragma warning disable 

namespace Microsoft.CodeAnalysis {
    	internal sealed class EmbeddedAttribute : global::System.Attribute {
    }
}
