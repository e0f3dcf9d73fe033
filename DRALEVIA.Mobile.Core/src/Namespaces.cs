// Namespaces that files import and that hold nothing yet.
namespace DRALEVIA.Common
{
}

namespace DRALEVIA.Mobile.Core.Managers
{
}
