// Stand-in for namespaces that src/ imports but uses no type from (Prime31 P31RestKit and com.p31.REST, the Welrivik framework, Multiple): one placeholder type each so the usings compile.
namespace P31RestKit { internal class Placeholder { } }
namespace com.p31.REST { internal class Placeholder { } }
namespace Welrivik.Common { internal class Placeholder { } }
namespace Welrivik.Server { internal class Placeholder { } }
namespace Welrivik.Networking { internal class Placeholder { } }
namespace Welrivik.Networking.Messages { internal class Placeholder { } }
namespace Welrivik.Networking.Commands { internal class Placeholder { } }
namespace Multiple { internal class Placeholder { } }
