// Stand-in for the AVEVA namespaces the add-in only imports (no member of them is called).
namespace Aveva.ApplicationFramework.UiInterfaces { internal class Imported { } }
namespace Aveva.ApplicationFramework.DotNet { internal class Imported { } }
namespace Aveva.Pdms.Document { internal class Imported { } }
namespace Aveva.Pdms.Documentation { internal class Imported { } }
namespace Aveva.Pdms.Utilities.Messaging { internal class Imported { } }
namespace Aveva.Pdms.Utilities.SupportUI { internal class Imported { } }
namespace Aveva.Pdms.Draw { internal class Imported { } }
namespace Aveva.Pdms.Geometry { internal class Imported { } }
namespace Aveva.Pdms.PMLNet { internal class Imported { } }
namespace Aveva.Pdms.Database { internal class Imported { } }
namespace Aveva.Pdms.Shared { internal class Imported { } }
namespace Aveva.Pdms.Publish { internal class Imported { } }
namespace Aveva.Pdms.Maintenance { internal class Imported { } }
