/*
 * A task visitor that passes only DistributionUpdate tasks to the given handler and does nothing
 * for DistributionCreate, so a caller can act on updates alone.
 */
using System;
using NORSALIO.WS.Features;

namespace NORSALIO.Distribution
{

public class WithDistributionUpdate : IDistributionTaskVisitor
{
    private Action<DistributionUpdate> handler;

    public WithDistributionUpdate(Action<DistributionUpdate> handler)
    { this.handler = handler; }

    public void Visit(DistributionCreate create)
    { }

    public void Visit(DistributionUpdate update)
    { handler(update); }
}

}   // namespace NORSALIO.Distribution
