// Stand-in for enova365's Soneta.Business.App: the logged-in web user.
namespace Soneta.Business.App;

public record Login(WebUser WebUserInstance);

public record WebUser(IRow Host);
