// Stand-in for the host's libraries: the namespaces that src/'s using lines name. A namespace
// exists for the compiler only once it holds a type, so each holds this empty marker until
// the stand-in types that src/ calls fill it.

namespace NationalInstruments.TestStand.Controls { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.Interop.UI.AxControls { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.PropertyPages { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.SeqEdit.API { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.SeqEdit.Support.Forms { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.SeqEditTypes { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.StepSupport { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.TSHelp { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.TSUtils.AxHostUtil { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.TSUtils.BuiltInFunctionalityControls { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.UI.Infrastructure.Styles { internal static class NamespaceMarker { } }
namespace NationalInstruments.TestStand.UI.Support { internal static class NamespaceMarker { } }
namespace stdole { internal static class NamespaceMarker { } }
