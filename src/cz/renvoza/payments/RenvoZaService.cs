namespace SysaLin.cz.renvoza.payments {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RenvoZaServiceBinding", Namespace="https://payments.renvoza.cz/soap/")]
    public partial class RenvoZaService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public RenvoZaService() {
            this.Url = global::SysaLin.Properties.Settings.Default.SysaLin_cz_renvoza_payments_RenvoZaService;
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://payments.renvoza.cz/soap/#RenvoZaService#StartPaymentWithIdent", RequestNamespace="https://payments.renvoza.cz/soap/", ResponseNamespace="https://payments.renvoza.cz/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RenvoZaServiceStartPaymentResult StartPaymentWithIdent(int statusId, long merchantId, string ident, string bankCode, string amount, string currency, string purpose, string resultUrl, string channel, string speed, string signature) {
            object[] results = this.Invoke("StartPaymentWithIdent", new object[] {
                        statusId,
                        merchantId,
                        ident,
                        bankCode,
                        amount,
                        currency,
                        purpose,
                        resultUrl,
                        channel,
                        speed,
                        signature});
            return ((RenvoZaServiceStartPaymentResult)(results[0]));
        }
    }
}
