/*
 * Stand-in for the CCR/DSS robotics runtime, which no package registry here serves: only the members
 * that this project's code, its example and its tests call. No dispatcher, threads or service runtime.
 */
using System.Collections.Generic;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Ccr.Core
{
    /// <summary>
    /// A first-in first-out queue of messages.
    /// </summary>
    public class Port<T>
    {
        private readonly Queue<T> items = new Queue<T>();

        /// <summary>
        /// Queues an item.
        /// </summary>
        public void Post(T item)
        {
            this.items.Enqueue(item);
        }

        /// <summary>
        /// Takes the next item off the queue; false when it is empty.
        /// </summary>
        public bool Test(out T item)
        {
            return this.items.TryDequeue(out item);
        }
    }

    /// <summary>
    /// One port for each of two message types.
    /// </summary>
    public class PortSet<T0, T1>
    {
        public Port<T0> P0 = new Port<T0>();
        public Port<T1> P1 = new Port<T1>();

        public void Post(T0 item)
        {
            this.P0.Post(item);
        }

        public void Post(T1 item)
        {
            this.P1.Post(item);
        }
    }
}

namespace W3C.Soap
{
    /// <summary>
    /// A failed operation's answer.
    /// </summary>
    public class Fault
    {
    }
}

namespace Microsoft.Dss.ServiceModel.Dssp
{
    /// <summary>
    /// Receives an operation's response or a Fault.
    /// </summary>
    public class DsspResponsePort<T> : PortSet<T, Fault>
    {
    }

    /// <summary>
    /// Describes a service instance to start.
    /// </summary>
    public class ServiceInfoType
    {
        public ServiceInfoType(string contract, string service)
        {
            this.Contract = contract;
            this.Service = service;
        }

        public string Contract;
        public string Service;
        public List<PartnerType> PartnerList;
    }

    /// <summary>
    /// A partner service.
    /// </summary>
    public class PartnerType
    {
        public string Name;
    }

    /// <summary>
    /// The constructor's answer: the started instance's service name.
    /// </summary>
    public class CreateResponse
    {
        public string Service;
    }

    /// <summary>
    /// The lookup operation that every service takes.
    /// </summary>
    public class DsspDefaultLookup
    {
    }

    /// <summary>
    /// The drop operation that every service takes.
    /// </summary>
    public class DsspDefaultDrop
    {
    }
}

namespace Microsoft.Dss.Services.Constructor
{
    /// <summary>
    /// The constructor service's port.
    /// </summary>
    public class ConstructorPort : Port<Create>
    {
    }

    /// <summary>
    /// Asks the constructor to start a service; it answers on ResponsePort.
    /// </summary>
    public class Create
    {
        public Create(ServiceInfoType body, DsspResponsePort<CreateResponse> responsePort)
        {
            this.Body = body;
            this.ResponsePort = responsePort;
        }

        public ServiceInfoType Body;
        public DsspResponsePort<CreateResponse> ResponsePort;
    }
}

namespace Microsoft.Dss.Core
{
    /// <summary>
    /// A service's combined operations port, keeping what it was registered with.
    /// </summary>
    public class DssCombinedOperationsPort
    {
        public DssOperationsPortMetadata Metadata;

        protected void Initialize(DssOperationsPortMetadata metadata)
        {
            this.Metadata = metadata;
        }
    }

    /// <summary>
    /// An operations port with the contract and the name it is registered under.
    /// </summary>
    public class DssOperationsPortMetadata
    {
        public DssOperationsPortMetadata(object operationsPort, string contract, string name, string prefix)
        {
            this.OperationsPort = operationsPort;
            this.Contract = contract;
            this.Name = name;
        }

        public object OperationsPort;
        public string Contract;
        public string Name;
    }
}

namespace Microsoft.Dss.Services.SubscriptionManager
{
    // Nothing here is called: Contract.cs's submgr alias only needs this namespace to exist.
    internal class Placeholder
    {
    }
}
