// Stand-in for DLToolkit.Forms.Controls.FlowListView: the app only names its namespace in a using directive, so this keeps the namespace.
namespace DLToolkit.Forms.Controls
{
    internal class Placeholder
    {
    }
}
