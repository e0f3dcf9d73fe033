// Namespaces that files import and that hold nothing yet.
namespace DRALEVIA.Mobile.ViewModels.Utils { }
namespace DRALEVIA.Mobile.ViewModels.Interface { }
namespace DRALEVIA.Mobile.ViewModels.Exceptions { }
namespace DRALEVIA.Mobile.ViewModels.SubSections { }
namespace DRALEVIA.Mobile.Common.Settings { }
namespace DRALEVIA.Mobile.Localization { }
namespace DRALEVIA.Mobile.Core.SitecoreItemViewModels { }
namespace DRALEVIA.Mobile.Core.Models.Common { }
namespace DRALEVIA.Mobile.Core.Crypto { }
namespace DRALEVIA.Mobile.Core.Helpers { }
namespace DRALEVIA.Mobile.Core.Managers { }
namespace DRALEVIA.Mobile.Core.Resources { }
namespace DRALEVIA.Mobile.Core.Utility { }
namespace DRALEVIA.Mobile.Core.DataAccess { }
