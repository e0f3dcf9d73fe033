// Stand-in for Prism: namespaces that the app imports but takes nothing from, so that its using directives compile.
namespace Prism.Logging { internal static class NamespaceMarker { } }
namespace Prism.AppModel { internal static class NamespaceMarker { } }
namespace Prism.Navigation.TabbedPages { internal static class NamespaceMarker { } }
namespace Prism.Unity.Forms { internal static class NamespaceMarker { } }
