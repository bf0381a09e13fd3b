// Stand-in for namespaces the app imports but uses nothing from: one internal type each, so the usings resolve.
namespace Android.Support.V4.Content { internal sealed class Placeholder { } }
namespace Android.Support.V4.Widget { internal sealed class Placeholder { } }
namespace Android.Text.Method { internal sealed class Placeholder { } }
namespace Android.Text.Format { internal sealed class Placeholder { } }
namespace Java.Security.Interfaces { internal sealed class Placeholder { } }
namespace Com.Haarman.Listviewanimations.Itemmanipulation.Dragdrop { internal sealed class Placeholder { } }
namespace Com.Haarman.Listviewanimations.Swinginadapters { internal sealed class Placeholder { } }
namespace Com.Haarman.Listviewanimations.Swinginadapters.Prepared { internal sealed class Placeholder { } }
namespace Com.Emilsjolander.Components.Stickylistheaders { internal sealed class Placeholder { } }
