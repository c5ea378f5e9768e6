/*
 * Checks Contract.CreateService and CombinedOperationsPort with the stub runtime, where each port
 * is a plain queue with no dispatcher. Each test takes the constructor's part: it calls
 * CreateService, dequeues the posted Create with TakeOnlyCreate, checks its body, then may post a
 * reply and read it back from the returned port. Every test builds its own ConstructorPort, so no
 * queue state is shared.
 */
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;
using Xunit;

namespace Robotics.Proxy
{
    public class ContractTests
    {
        /// <summary>
        /// Takes the one Create off the constructor port, as the DSS constructor would.
        /// </summary>
        private static Create TakeOnlyCreate(ConstructorPort constructorPort)
        {
            // Test dequeues, so this second call returning false proves that exactly one Create
            // was posted.
            Assert.True(constructorPort.Test(out Create create));
            Assert.False(constructorPort.Test(out _));
            return create;
        }

        [Fact]
        public void NamedCreateReachesTheConstructorAndItsReplyComesBack()
        {
            ConstructorPort constructorPort = new ConstructorPort();
            PartnerType first = new PartnerType(), second = new PartnerType();
            DsspResponsePort<CreateResponse> result = Contract.CreateService(constructorPort, "oak", first, second);
            Create create = TakeOnlyCreate(constructorPort);
            Assert.Equal(Contract.Identifier, create.Body.Contract);
            Assert.Equal("oak", create.Body.Service);
            // PartnerType does not override Equals, so this compares the listed partners by
            // reference, in order.
            Assert.Equal(new[] { first, second }, create.Body.PartnerList);
            CreateResponse response = new CreateResponse();
            // The reply shows up in result.P0, so the Create must carry the same response port
            // that CreateService returned.
            create.ResponsePort.Post(response);
            Assert.True(result.P0.Test(out CreateResponse received));
            Assert.Same(response, received);
        }

        [Fact]
        public void UnnamedCreateHasNoServiceName()
        {
            ConstructorPort constructorPort = new ConstructorPort();
            PartnerType partner = new PartnerType();
            Contract.CreateService(constructorPort, partner);
            Create create = TakeOnlyCreate(constructorPort);
            Assert.Equal(Contract.Identifier, create.Body.Contract);
            // With no name, Service stays null; the example then prints "(none given)".
            Assert.Null(create.Body.Service);
            Assert.Equal(new[] { partner }, create.Body.PartnerList);
        }

        [Fact]
        public void PartnerListIsACopyEmptyWhenNoneListedAndDefaultForNull()
        {
            ConstructorPort constructorPort = new ConstructorPort();
            PartnerType[] partners = { new PartnerType() };
            PartnerType listed = partners[0];
            Contract.CreateService(constructorPort, "oak", partners);
            // The list still holds the original partner after this swap, so CreateService must
            // have copied the array rather than wrapped it.
            partners[0] = new PartnerType();
            Assert.Same(listed, Assert.Single(TakeOnlyCreate(constructorPort).Body.PartnerList));

            Contract.CreateService(constructorPort);
            // Passing no partners yields an empty list, whereas the explicit null below yields a
            // null list.
            Assert.Empty(TakeOnlyCreate(constructorPort).Body.PartnerList);

            Contract.CreateService(constructorPort, "oak", null);
            Assert.Null(TakeOnlyCreate(constructorPort).Body.PartnerList);
        }

        [Fact]
        public void FaultArrivesOnTheFaultSideAndNoResponseDoes()
        {
            ConstructorPort constructorPort = new ConstructorPort();
            DsspResponsePort<CreateResponse> result = Contract.CreateService(constructorPort, "oak");
            Fault fault = new Fault();
            // A Fault picks the Post(T1) overload, so it lands in P1 and leaves P0 empty.
            TakeOnlyCreate(constructorPort).ResponsePort.Post(fault);
            Assert.True(result.P1.Test(out Fault received));
            Assert.Same(fault, received);
            Assert.False(result.P0.Test(out _));
        }

        [Fact]
        public void CombinedPortRegistersItsOwnOperationsPort()
        {
            CombinedOperationsPort port = new CombinedOperationsPort();
            // The metadata must point at this port's own Oak_MoveOperations instance, not at a
            // fresh one.
            Assert.Same(port.Oak_MoveOperations, port.Metadata.OperationsPort);
            Assert.Equal(Contract.Identifier, port.Metadata.Contract);
            Assert.Equal("Oak_MoveOperations", port.Metadata.Name);
        }
    }
}
