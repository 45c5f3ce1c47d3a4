namespace ServiceReference1 {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://tempuri.org/", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CepLisansLoginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CepLisansLogin", Namespace="http://tempuri.org/", Order=0)]
        public ServiceReference1.CepLisansLoginRequestBody Body;
        
        public CepLisansLoginRequest() {
        }
        
        public CepLisansLoginRequest(ServiceReference1.CepLisansLoginRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CepLisansLoginRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Sifre;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Imei;
        
        public CepLisansLoginRequestBody() {
        }
        
        public CepLisansLoginRequestBody(string Sifre, string Imei) {
            this.Sifre = Sifre;
            this.Imei = Imei;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CepLisansLoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CepLisansLoginResponse", Namespace="http://tempuri.org/", Order=0)]
        public ServiceReference1.CepLisansLoginResponseBody Body;
        
        public CepLisansLoginResponse() {
        }
        
        public CepLisansLoginResponse(ServiceReference1.CepLisansLoginResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CepLisansLoginResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CepLisansLoginResult;
        
        public CepLisansLoginResponseBody() {
        }
        
        public CepLisansLoginResponseBody(string CepLisansLoginResult) {
            this.CepLisansLoginResult = CepLisansLoginResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebRaporLisansSaveRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebRaporLisansSave", Namespace="http://tempuri.org/", Order=0)]
        public ServiceReference1.WebRaporLisansSaveRequestBody Body;
        
        public WebRaporLisansSaveRequest() {
        }
        
        public WebRaporLisansSaveRequest(ServiceReference1.WebRaporLisansSaveRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebRaporLisansSaveRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Sifre;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string LisansKodu;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string SerialNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int SubeSayisi;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int KullaniciSayisi;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string DBName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string NetIP;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string FirmaAdi;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string Yetkili;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Il;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string Ilce;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string Telefon;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string PCAdi;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string ProgramTip;
        
        public WebRaporLisansSaveRequestBody() {
        }
        
        public WebRaporLisansSaveRequestBody(string Sifre, string LisansKodu, string SerialNumber, int SubeSayisi, int KullaniciSayisi, string DBName, string NetIP, string FirmaAdi, string Yetkili, string Il, string Ilce, string Telefon, string PCAdi, string ProgramTip) {
            this.Sifre = Sifre;
            this.LisansKodu = LisansKodu;
            this.SerialNumber = SerialNumber;
            this.SubeSayisi = SubeSayisi;
            this.KullaniciSayisi = KullaniciSayisi;
            this.DBName = DBName;
            this.NetIP = NetIP;
            this.FirmaAdi = FirmaAdi;
            this.Yetkili = Yetkili;
            this.Il = Il;
            this.Ilce = Ilce;
            this.Telefon = Telefon;
            this.PCAdi = PCAdi;
            this.ProgramTip = ProgramTip;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebRaporLisansSaveResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebRaporLisansSaveResponse", Namespace="http://tempuri.org/", Order=0)]
        public ServiceReference1.WebRaporLisansSaveResponseBody Body;
        
        public WebRaporLisansSaveResponse() {
        }
        
        public WebRaporLisansSaveResponse(ServiceReference1.WebRaporLisansSaveResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebRaporLisansSaveResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string WebRaporLisansSaveResult;
        
        public WebRaporLisansSaveResponseBody() {
        }
        
        public WebRaporLisansSaveResponseBody(string WebRaporLisansSaveResult) {
            this.WebRaporLisansSaveResult = WebRaporLisansSaveResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CepRaporSaveRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CepRaporSave", Namespace="http://tempuri.org/", Order=0)]
        public ServiceReference1.CepRaporSaveRequestBody Body;
        
        public CepRaporSaveRequest() {
        }
        
        public CepRaporSaveRequest(ServiceReference1.CepRaporSaveRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CepRaporSaveRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Sifre;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Yetkili;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string FirmaAdi;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Imei;
        
        public CepRaporSaveRequestBody() {
        }
        
        public CepRaporSaveRequestBody(string Sifre, string Yetkili, string FirmaAdi, string Imei) {
            this.Sifre = Sifre;
            this.Yetkili = Yetkili;
            this.FirmaAdi = FirmaAdi;
            this.Imei = Imei;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CepRaporSaveResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CepRaporSaveResponse", Namespace="http://tempuri.org/", Order=0)]
        public ServiceReference1.CepRaporSaveResponseBody Body;
        
        public CepRaporSaveResponse() {
        }
        
        public CepRaporSaveResponse(ServiceReference1.CepRaporSaveResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CepRaporSaveResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CepRaporSaveResult;
        
        public CepRaporSaveResponseBody() {
        }
        
        public CepRaporSaveResponseBody(string CepRaporSaveResult) {
            this.CepRaporSaveResult = CepRaporSaveResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.WebLisansServiceSoap")]
    public interface WebLisansServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CepLisansLogin", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.CepLisansLoginResponse> CepLisansLoginAsync(ServiceReference1.CepLisansLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CepRaporSave", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.CepRaporSaveResponse> CepRaporSaveAsync(ServiceReference1.CepRaporSaveRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public partial class WebLisansServiceSoapClient : System.ServiceModel.ClientBase<ServiceReference1.WebLisansServiceSoap>, ServiceReference1.WebLisansServiceSoap {
        
        public WebLisansServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.CepLisansLoginResponse> ServiceReference1.WebLisansServiceSoap.CepLisansLoginAsync(ServiceReference1.CepLisansLoginRequest request) {
            return base.Channel.CepLisansLoginAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.CepLisansLoginResponse> CepLisansLoginAsync(string Sifre, string Imei) {
            ServiceReference1.CepLisansLoginRequest inValue = new ServiceReference1.CepLisansLoginRequest();
            inValue.Body = new ServiceReference1.CepLisansLoginRequestBody();
            inValue.Body.Sifre = Sifre;
            inValue.Body.Imei = Imei;
            return ((ServiceReference1.WebLisansServiceSoap)(this)).CepLisansLoginAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.CepRaporSaveResponse> ServiceReference1.WebLisansServiceSoap.CepRaporSaveAsync(ServiceReference1.CepRaporSaveRequest request) {
            return base.Channel.CepRaporSaveAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.CepRaporSaveResponse> CepRaporSaveAsync(string Sifre, string Yetkili, string FirmaAdi, string Imei) {
            ServiceReference1.CepRaporSaveRequest inValue = new ServiceReference1.CepRaporSaveRequest();
            inValue.Body = new ServiceReference1.CepRaporSaveRequestBody();
            inValue.Body.Sifre = Sifre;
            inValue.Body.Yetkili = Yetkili;
            inValue.Body.FirmaAdi = FirmaAdi;
            inValue.Body.Imei = Imei;
            return ((ServiceReference1.WebLisansServiceSoap)(this)).CepRaporSaveAsync(inValue);
        }
    }
}
