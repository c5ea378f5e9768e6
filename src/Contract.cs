/*
 * Builds requests that ask a DSS constructor service to start an instance of this motion-sensor
 * service contract, and sets up the service's combined operations port. Both CreateService
 * overloads create a fresh response port and describe the instance with a ServiceInfoType holding
 * Contract.Identifier, the optional service name and any partners. They then post a Create message
 * to the given constructor port and return the response port at once. The caller receives the
 * CreateResponse or a Fault on that port through CCR receivers. CombinedOperationsPort registers
 * its operations port under Contract.Identifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace Robotics.Proxy
{
    /// <summary>
    /// Oak_Move contract class
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [DisplayName("Lanbemex Oak Move")]
    [Description("Provides access to the Lanbemex Oak Move sensor device")]
    public class Contract
    {
        /// <summary>
        /// The DSS contract identifier for the Oak_Move
        /// </summary>
        public const String Identifier = "http://schemas.lanbemex.com/2008/11/oak_move.html";

        /// <summary>
        /// Creates an instance of the service.
        /// </summary>
        /// <param name="constructorServicePort">the target service's constructor port.</param>
        /// <param name="partners">a variable list of partners to use the provided service.</param>
        /// <param name="service">the service name identifying the user.</param>
        /// <returns>a response port with the results of the operation.</returns>
        public static DsspResponsePort<CreateResponse> CreateService(
            ConstructorPort constructorServicePort,
            string service,
            params PartnerType[] partners)
        {
            // result port
            DsspResponsePort<CreateResponse> result = new
                DsspResponsePort<CreateResponse>();

            // service info
            ServiceInfoType serviceInfo = new
                ServiceInfoType(Contract.Identifier, service);

            // add partners, if specified
            if (partners != null)
            {
                // With params, a call that lists no partners passes an empty array, which gives an
                // empty PartnerList. The list keeps its ServiceInfoType default only when a caller
                // passes null explicitly. Copying into a new List keeps later edits to the
                // caller's array out of the request.
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            // Create pairs the service description with the result port, so the constructor's
            // reply is posted to result.
            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(
                 serviceInfo,
                 result
                 );

            // create the service
            constructorServicePort.Post(createRequest);

            // The port is returned before the constructor has replied; it is filled asynchronously
            // once creation succeeds or fails.
            return result;
        }

        /// <summary>
        /// Creates an instance of the service.
        /// </summary>
        /// <param name="constructorServicePort">the target service's constructor
        /// port.</param>
        /// <param name="partners">a variable list of partners to use the provided
        /// service.</param>
        /// <returns>a response port with the results of the operation.</returns>
        public static DsspResponsePort<CreateResponse> CreateService(
            ConstructorPort constructorServicePort,
            params PartnerType[] partners)
        {
            // result port
            DsspResponsePort<CreateResponse> result = new
                DsspResponsePort<CreateResponse>();

            // service info
            ServiceInfoType serviceInfo = new
                ServiceInfoType(Contract.Identifier, null);

            // add partners, if specified
            if (partners != null)
            {
                // This matches the named overload, except that the service name was passed as
                // null.
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            // request
            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(
                 serviceInfo,
                 result
                 );

            // create the service
            constructorServicePort.Post(createRequest);

            // Nothing is awaited here either; the caller must attach a receiver to learn the
            // outcome.
            return result;
        }
    }

    #region CombinedOperations port
    /// <summary>
    /// Combined operations port that implements all the interface defitions 
    /// this 
    /// service supports.
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CombinedOperationsPort"/> class.
        /// </summary>
        public CombinedOperationsPort()
        {
            // copy ports
            this.Oak_MoveOperations = new Oak_MoveOperations();

            // init service
            base.Initialize(
                new DssOperationsPortMetadata(this.Oak_MoveOperations, 
                Contract.Identifier, "Oak_MoveOperations", "")
                );
        }

        /// <summary>
        /// Communication port to Oak_Move service.
        /// </summary>
        public Oak_MoveOperations Oak_MoveOperations;
    }
    #endregion

    /// <summary>
    /// Oak_Move main operations port: the lookup and drop operations that every service takes.
    /// </summary>
    public class Oak_MoveOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop>
    {
    }
}
