// Namespaces that files of this project import and that hold nothing.
namespace DRALEVIA.Mobile.Helpers { }
namespace DRALEVIA.Mobile.Services { }
namespace DRALEVIA.Mobile.Utils { }
namespace DRALEVIA.Mobile.Controls.DynamicContentView { }
namespace DRALEVIA.Mobile.Core.Constants { }
namespace DRALEVIA.Mobile.Core.DependencyServices { }
namespace DRALEVIA.Mobile.Core.Extensions { }
namespace DRALEVIA.Mobile.Core.Helpers { }
namespace DRALEVIA.Mobile.Core.Helpers.Locale { }
namespace DRALEVIA.Mobile.Core.Interfaces { }
namespace DRALEVIA.Mobile.Core.Views { }
namespace DRALEVIA.Mobile.Models.Responses { }
namespace DRALEVIA.Mobile.ViewModels.Employee.Resource { }
namespace DRALEVIA.Mobile.ViewModels.Interfaces { }
namespace DRALEVIA.Mobile.ViewModels.MPB { }
