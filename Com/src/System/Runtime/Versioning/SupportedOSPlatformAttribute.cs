#if !HAS_SYSTEM_RUNTIME_VERSIONING_OSPLATFORMATTRIBUTE
using System;
using System.Diagnostics;
using System.Runtime.Versioning;

namespace System.Runtime.Versioning;

[Conditional("NEVER")]
[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1019:Define accessors for attribute arguments", Justification = "Mimic approach taken by Microsoft.Win32.SystemEvents.csproj")]
sealed class SupportedOSPlatformAttribute : Attribute {
	public SupportedOSPlatformAttribute (string platformName)
	{
	}
}
#endif
