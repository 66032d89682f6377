// Stand-in for enova365's Soneta.Workflow: the workflow row.
using Soneta.Business;

namespace Soneta.Workflow;

public class WFWorkflow : Row;
