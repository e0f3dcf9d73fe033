/*
 * Calls TypeManager.RegisterPackages with empty package-name and type-lookup arrays; Lookup turns
 * a mapped Java type name into a Type.
 */
#pragma warning disable 1591

namespace Java.Interop {

	class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[] {
					} /* packageNames */,
					new global::System.Converter<string, global::System.Type> [] {
					} /* typeLookups */
			);
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			// A missing mapping returns null rather than calling Type.GetType.
			return t == null ? null : global::System.Type.GetType (t);
		}
	}
}
