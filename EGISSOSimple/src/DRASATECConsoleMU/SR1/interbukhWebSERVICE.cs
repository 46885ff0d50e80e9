using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.ServiceModel;
using System.Xml.Serialization;

namespace DRASATECConsoleMU.SR1 {
    [GeneratedCode("System.ServiceModel", "4.0.0.0") ]
    [ServiceContract(Namespace = "http://wservices.main.tfoms/", ConfigurationName = "SR1.miackubanws") ]
    public interface miackubanws {

        [OperationContract(Action= "http://wservices.main.tfoms/miackubanws/SendFactAssignmentRequest", ReplyAction= "http://wservices.main.tfoms/miackubanws/SendFactAssignmentResponse") ]
        [XmlSerializerFormat(SupportFaults = true) ]
        [return: MessageParameter(Name = "return")]
        SendFactAssignmentResponse SendFactAssignment(SendFactAssignmentRequest request);
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class miackubanwsClient : ClientBase<miackubanws> , miackubanws {
        public miackubanwsClient() {
        }
        public miackubanwsClient(string endpointConfigurationName): 
            base(endpointConfigurationName) {
        }
        public miackubanwsClient(string endpointConfigurationName, string remoteAddress): 
            base(endpointConfigurationName, remoteAddress) {
        }
        public miackubanwsClient(string endpointConfigurationName, EndpointAddress remoteAddress): 
            base(endpointConfigurationName, remoteAddress) {
        }
        public miackubanwsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress): 
            base(binding, remoteAddress) {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SendFactAssignmentResponse miackubanws.SendFactAssignment(SendFactAssignmentRequest request)
        {
            return base.Channel.SendFactAssignment(request);
        }

        public cResponcePackage SendFactAssignment (string username, string password, cAssigmentReqPack package) {
            SendFactAssignmentRequest inValue = new SendFactAssignmentRequest();
            inValue.username = username;
            inValue.password = password;
            inValue.package = package;
            SendFactAssignmentResponse retVal = ((miackubanws)(this)).SendFactAssignment(inValue);
            return retVal.@return;
        }
    }
}
