namespace Autodesk.Factory.Common.AutoCAD
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;


    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://Factory.Autodesk.Com/AutoCAD/Service", ConfigurationName="ITestService", CallbackContract=typeof(ITestServiceCallback), SessionMode=SessionMode.Required)]
    internal interface ITestService
    {

        [OperationContractAttribute(Action="http://Factory.Autodesk.Com/AutoCAD/Service/ITestService/DoWork", ReplyAction="http://Factory.Autodesk.Com/AutoCAD/Service/ITestService/DoWorkResponse")]
        string DoWork(bool bHeavy);
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal interface ITestServiceCallback
    {

        [OperationContractAttribute(IsOneWay=true, Action="http://Factory.Autodesk.Com/AutoCAD/Service/ITestService/FeedBack")]
        void Feedback(string emotion);
    }
}
