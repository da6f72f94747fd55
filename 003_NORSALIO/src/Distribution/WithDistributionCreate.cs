/*
 * A task visitor that passes only DistributionCreate tasks to the given handler and does nothing
 * for DistributionUpdate, so a caller can act on creations alone.
 */
using System;
using NORSALIO.WS.Features;

namespace NORSALIO.Distribution
{

public class WithDistributionCreate : IDistributionTaskVisitor
{
    private Action<DistributionCreate> handler;

    public WithDistributionCreate(Action<DistributionCreate> handler)
    { this.handler = handler; }

    public void Visit(DistributionCreate create)
    { handler(create); }

    public void Visit(DistributionUpdate update)
    {}
}

}   // namespace NORSALIO.Distribution
