namespace WelsaZa.panoceshi {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SinServicesSoapClient : System.ServiceModel.ClientBase<SinServicesSoap>, SinServicesSoap {
        
        public SinServicesSoapClient() {
        }
        
        public SinServicesSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SinServicesSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SinServicesSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SinServicesSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WelsaZa.panoceshi.OpenSinNotMapResponse WelsaZa.panoceshi.SinServicesSoap.OpenSinNotMap(WelsaZa.panoceshi.OpenSinNotMapRequest request) {
            return base.Channel.OpenSinNotMap(request);
        }
        
        public string OpenSinNotMap(string Id, string SoftId) {
            WelsaZa.panoceshi.OpenSinNotMapRequest inValue = new WelsaZa.panoceshi.OpenSinNotMapRequest();
            inValue.Body = new WelsaZa.panoceshi.OpenSinNotMapRequestBody();
            inValue.Body.Id = Id;
            inValue.Body.SoftId = SoftId;
            WelsaZa.panoceshi.OpenSinNotMapResponse retVal = ((WelsaZa.panoceshi.SinServicesSoap)(this)).OpenSinNotMap(inValue);
            return retVal.Body.OpenSinNotMapResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WelsaZa.panoceshi.OpenPiteNotMapResponse WelsaZa.panoceshi.SinServicesSoap.OpenPiteNotMap(WelsaZa.panoceshi.OpenPiteNotMapRequest request) {
            return base.Channel.OpenPiteNotMap(request);
        }
        
        public string OpenPiteNotMap(string TaskId, string SoftId, byte[] BufferFile) {
            WelsaZa.panoceshi.OpenPiteNotMapRequest inValue = new WelsaZa.panoceshi.OpenPiteNotMapRequest();
            inValue.Body = new WelsaZa.panoceshi.OpenPiteNotMapRequestBody();
            inValue.Body.TaskId = TaskId;
            inValue.Body.SoftId = SoftId;
            inValue.Body.BufferFile = BufferFile;
            WelsaZa.panoceshi.OpenPiteNotMapResponse retVal = ((WelsaZa.panoceshi.SinServicesSoap)(this)).OpenPiteNotMap(inValue);
            return retVal.Body.OpenPiteNotMapResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WelsaZa.panoceshi.OpenSphereUrlResponse WelsaZa.panoceshi.SinServicesSoap.OpenSphereUrl(WelsaZa.panoceshi.OpenSphereUrlRequest request) {
            return base.Channel.OpenSphereUrl(request);
        }
        
        public string OpenSphereUrl(string TaskId, string SoftId) {
            WelsaZa.panoceshi.OpenSphereUrlRequest inValue = new WelsaZa.panoceshi.OpenSphereUrlRequest();
            inValue.Body = new WelsaZa.panoceshi.OpenSphereUrlRequestBody();
            inValue.Body.TaskId = TaskId;
            inValue.Body.SoftId = SoftId;
            WelsaZa.panoceshi.OpenSphereUrlResponse retVal = ((WelsaZa.panoceshi.SinServicesSoap)(this)).OpenSphereUrl(inValue);
            return retVal.Body.OpenSphereUrlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WelsaZa.panoceshi.GetServicePanoResponse WelsaZa.panoceshi.SinServicesSoap.GetServicePano(WelsaZa.panoceshi.GetServicePanoRequest request) {
            return base.Channel.GetServicePano(request);
        }
        
        public string GetServicePano(string UserName, string PanoList, string GroupId) {
            WelsaZa.panoceshi.GetServicePanoRequest inValue = new WelsaZa.panoceshi.GetServicePanoRequest();
            inValue.Body = new WelsaZa.panoceshi.GetServicePanoRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.PanoList = PanoList;
            inValue.Body.GroupId = GroupId;
            WelsaZa.panoceshi.GetServicePanoResponse retVal = ((WelsaZa.panoceshi.SinServicesSoap)(this)).GetServicePano(inValue);
            return retVal.Body.GetServicePanoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WelsaZa.panoceshi.GetPanoramastuotuoResponse WelsaZa.panoceshi.SinServicesSoap.GetPanoramastuotuo(WelsaZa.panoceshi.GetPanoramastuotuoRequest request) {
            return base.Channel.GetPanoramastuotuo(request);
        }
        
        public string GetPanoramastuotuo(string UserName, string PanoList, string GroupId) {
            WelsaZa.panoceshi.GetPanoramastuotuoRequest inValue = new WelsaZa.panoceshi.GetPanoramastuotuoRequest();
            inValue.Body = new WelsaZa.panoceshi.GetPanoramastuotuoRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.PanoList = PanoList;
            inValue.Body.GroupId = GroupId;
            WelsaZa.panoceshi.GetPanoramastuotuoResponse retVal = ((WelsaZa.panoceshi.SinServicesSoap)(this)).GetPanoramastuotuo(inValue);
            return retVal.Body.GetPanoramastuotuoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WelsaZa.panoceshi.GetServicePanoramasResponse WelsaZa.panoceshi.SinServicesSoap.GetServicePanoramas(WelsaZa.panoceshi.GetServicePanoramasRequest request) {
            return base.Channel.GetServicePanoramas(request);
        }
        
        public string GetServicePanoramas(string UserName, string PanoList, string GroupId) {
            WelsaZa.panoceshi.GetServicePanoramasRequest inValue = new WelsaZa.panoceshi.GetServicePanoramasRequest();
            inValue.Body = new WelsaZa.panoceshi.GetServicePanoramasRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.PanoList = PanoList;
            inValue.Body.GroupId = GroupId;
            WelsaZa.panoceshi.GetServicePanoramasResponse retVal = ((WelsaZa.panoceshi.SinServicesSoap)(this)).GetServicePanoramas(inValue);
            return retVal.Body.GetServicePanoramasResult;
        }
    }
}
