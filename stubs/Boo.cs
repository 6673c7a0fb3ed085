// Stand-in for Boo.Lang, which NuGet does not serve: the scripts only name these namespaces.
namespace Boo.Lang { }
namespace Boo.Lang.Runtime { }
namespace Boo.Lang.Runtime.DynamicDispatching { }
