// Stands in for the GeneXus runtime: namespaces that the generated files name in using, none of whose members they call.
namespace GeneXus.Http.Client { class Namespace { } }
namespace GeneXus.Server.Services { class Namespace { } }
namespace GeneXus.WebServices { class Namespace { } }
namespace GeneXus.XML { class Namespace { } }
namespace GeneXus.Metadata { class Namespace { } }
namespace GeneXus.Cryptography { class Namespace { } }
namespace GeneXus.Web.Security { class Namespace { } }
