#pragma warning disable 1591

namespace DRALEVIA.Mobile.Droid {
	/// <summary>
	//  This build codegen will force the static constructor to be called before
	//  others to ensure we have a chance to pull the incrementalId.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
	    static Resource () {
	        global::Android.Runtime.ResourceIdManager.UpdateIdValues();
	    }
	}
}
