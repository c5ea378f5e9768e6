// Asks for a service with Contract.CreateService, then plays the DSS constructor's part and answers.
// Run: dotnet run --project example -- [service] [partner...]
using System;
using System.Linq;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using Robotics.Proxy;
using W3C.Soap;

ConstructorPort constructorPort = new ConstructorPort();
PartnerType[] partners = args.Skip(1).Select(name => new PartnerType { Name = name }).ToArray();
DsspResponsePort<CreateResponse> result = args.Length == 0
    ? Contract.CreateService(constructorPort)
    : Contract.CreateService(constructorPort, args[0], partners);

// The constructor's part: read the request and answer on its response port.
constructorPort.Test(out Create create);
Console.WriteLine("contract: " + create.Body.Contract);
Console.WriteLine("service: " + (create.Body.Service ?? "(none given)"));
foreach (PartnerType partner in create.Body.PartnerList)
{
    Console.WriteLine("partner: " + partner.Name);
}
create.ResponsePort.Post(new CreateResponse { Service = create.Body.Service ?? "oak_move" });

if (result.P0.Test(out CreateResponse response))
{
    Console.WriteLine("created: " + response.Service);
}
else if (result.P1.Test(out Fault fault))
{
    Console.WriteLine("fault: " + fault);
}

CombinedOperationsPort operations = new CombinedOperationsPort();
Console.WriteLine("operations port: " + operations.Metadata.Contract + " " + operations.Metadata.Name);
