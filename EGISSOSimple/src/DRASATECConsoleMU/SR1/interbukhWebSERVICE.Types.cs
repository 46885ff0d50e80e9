// Data types and message contracts of the registry service (SR1), as the proxy generator writes them.
using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DRASATECConsoleMU.SR1 {

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cAssigmentReqPack {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public cPackageInformation p10_packinf { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public cPackageAssigment p11_assignpkg { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cPackageInformation {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public DateTime p10_pakagedate { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string p11_pakagesender { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string p12_pakageguid { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public int p13_zerrpkg { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string p14_errmsg { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cPackageAssigment {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public cFactAssignment[] elements { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cFactAssignment {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string ID { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string OSZCode { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string LMSZID { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string categoryID { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public cPerson MSZ_receiver { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public cPerson[] reason_persons { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public DateTime decision_date { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public DateTime dateStart { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public DateTime dateFinish { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 9)]
        public cNeedsCriteria needsCriteria { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 10)]
        public cAssignmentInfo assignment_info { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cAssignmentInfo {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public cMonetaryForm monetary_form { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cMonetaryForm {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public double amount { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cNeedsCriteria {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string criteria { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public bool usingSign { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cPerson {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string id { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string SNILS { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string familyName { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string firstName { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string patronymic { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public string gender { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public DateTime birthDate { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public string birthPlace { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public string citizenship { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 9)]
        public string maidenFamilyName { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 10)]
        public string phoneNumber { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 11)]
        public cIdentityDoc identityDoc { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cIdentityDoc {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public cPassportRF passportRF { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public cResidencePermitRF residencePermitRF { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public cForeignPassport foreignPassport { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cPassportRF {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string series { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string number { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public DateTime issueDate { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string issuer { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cResidencePermitRF {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string series { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string number { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public DateTime issueDate { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string issuer { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cForeignPassport {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string series { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string number { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public DateTime issueDate { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string issuer { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cResponcePackage {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public cPackageInformation p10_packinf { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public int r10_responcecode { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public cFlkErrorRecord[] f10_orflker { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cFlkErrorRecord {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string f10_zapuuid { get; set; }
        [XmlArray(Form = XmlSchemaForm.Unqualified, Order = 1)]
        [XmlArrayItem("f10_flkerror", Form = XmlSchemaForm.Unqualified)]
        public cFlkError[] f11_flkerrorList { get; set; }
    }

    [GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://wservices.main.tfoms/")]
    public partial class cFlkError {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string e11_ems { get; set; }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "SendFactAssignment", WrapperNamespace = "http://wservices.main.tfoms/", IsWrapped = true)]
    public partial class SendFactAssignmentRequest {
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string username;
        [MessageBodyMember(Namespace = "", Order = 1)]
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string password;
        [MessageBodyMember(Namespace = "", Order = 2)]
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public cAssigmentReqPack package;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "SendFactAssignmentResponse", WrapperNamespace = "http://wservices.main.tfoms/", IsWrapped = true)]
    public partial class SendFactAssignmentResponse {
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public cResponcePackage @return;
    }
}
