namespace SysaLin.cz.velnetraWEB.ws {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VelnetraRegistrationWEBSoap", Namespace="http://tempuri.org/")]
    public partial class VelnetraRegistrationWEB : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public VelnetraRegistrationWEB() {
            this.Url = global::SysaLin.Properties.Settings.Default.SysaLin_cz_velnetra_ws_VelnetraRegistrationWEB;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAccountInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAccountInfo(string UserName) {
            object[] results = this.Invoke("GetAccountInfo", new object[] {
                        UserName});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckUserNameAndPassword", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CheckUserNameAndPassword(string UserName, string Password) {
            object[] results = this.Invoke("CheckUserNameAndPassword", new object[] {
                        UserName,
                        Password});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Jalvivio_Search", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Jalvivio_Search(string Query, int Start, int Count) {
            object[] results = this.Invoke("Jalvivio_Search", new object[] {
                        Query,
                        Start,
                        Count});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPlaylistContents", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPlaylistContents(string PlaylistClassID, string UserName, string Password) {
            object[] results = this.Invoke("GetPlaylistContents", new object[] {
                        PlaylistClassID,
                        UserName,
                        Password});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserNameFromClassID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUserNameFromClassID(string UserClassID) {
            object[] results = this.Invoke("GetUserNameFromClassID", new object[] {
                        UserClassID});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangePassword", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ChangePassword(string UserName, string OldPassword, string NewPassword) {
            object[] results = this.Invoke("ChangePassword", new object[] {
                        UserName,
                        OldPassword,
                        NewPassword});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetCanAdvertise", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetCanAdvertise(string UserName, bool CanAdvertise) {
            object[] results = this.Invoke("SetCanAdvertise", new object[] {
                        UserName,
                        CanAdvertise});
            return ((int)(results[0]));
        }
    }
}
