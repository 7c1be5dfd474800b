// SinServices 服务引用的契约部分（与 SinServicesSoapClient.cs 同为服务引用生成的形状）
namespace WelsaZa.panoceshi {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="WelsaZa.panoceshi.SinServicesSoap")]
    public interface SinServicesSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OpenSinNotMap", ReplyAction="*")]
        WelsaZa.panoceshi.OpenSinNotMapResponse OpenSinNotMap(WelsaZa.panoceshi.OpenSinNotMapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OpenPiteNotMap", ReplyAction="*")]
        WelsaZa.panoceshi.OpenPiteNotMapResponse OpenPiteNotMap(WelsaZa.panoceshi.OpenPiteNotMapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OpenSphereUrl", ReplyAction="*")]
        WelsaZa.panoceshi.OpenSphereUrlResponse OpenSphereUrl(WelsaZa.panoceshi.OpenSphereUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetServicePano", ReplyAction="*")]
        WelsaZa.panoceshi.GetServicePanoResponse GetServicePano(WelsaZa.panoceshi.GetServicePanoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPanoramastuotuo", ReplyAction="*")]
        WelsaZa.panoceshi.GetPanoramastuotuoResponse GetPanoramastuotuo(WelsaZa.panoceshi.GetPanoramastuotuoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetServicePanoramas", ReplyAction="*")]
        WelsaZa.panoceshi.GetServicePanoramasResponse GetServicePanoramas(WelsaZa.panoceshi.GetServicePanoramasRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class OpenSinNotMapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="OpenSinNotMap", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.OpenSinNotMapRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class OpenSinNotMapRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Id;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string SoftId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class OpenSinNotMapResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="OpenSinNotMapResponse", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.OpenSinNotMapResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class OpenSinNotMapResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string OpenSinNotMapResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class OpenPiteNotMapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="OpenPiteNotMap", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.OpenPiteNotMapRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class OpenPiteNotMapRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TaskId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string SoftId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] BufferFile;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class OpenPiteNotMapResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="OpenPiteNotMapResponse", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.OpenPiteNotMapResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class OpenPiteNotMapResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string OpenPiteNotMapResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class OpenSphereUrlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="OpenSphereUrl", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.OpenSphereUrlRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class OpenSphereUrlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TaskId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string SoftId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class OpenSphereUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="OpenSphereUrlResponse", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.OpenSphereUrlResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class OpenSphereUrlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string OpenSphereUrlResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetServicePanoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetServicePano", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.GetServicePanoRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetServicePanoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PanoList;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string GroupId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetServicePanoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetServicePanoResponse", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.GetServicePanoResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetServicePanoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetServicePanoResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPanoramastuotuoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPanoramastuotuo", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.GetPanoramastuotuoRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetPanoramastuotuoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PanoList;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string GroupId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPanoramastuotuoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPanoramastuotuoResponse", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.GetPanoramastuotuoResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetPanoramastuotuoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetPanoramastuotuoResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetServicePanoramasRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetServicePanoramas", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.GetServicePanoramasRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetServicePanoramasRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PanoList;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string GroupId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetServicePanoramasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetServicePanoramasResponse", Namespace="http://tempuri.org/", Order=0)]
        public WelsaZa.panoceshi.GetServicePanoramasResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetServicePanoramasResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetServicePanoramasResult;
    }
}
