namespace SysaLin.cz.renvoza.payments {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://payments.renvoza.cz/soap/")]
    public partial class RenvoZaServiceStartPaymentResult {
        
        private int rESULTCODEField;
        
        private int sUBRESULTCODEField;
        
        private string uRLField;
        
        private string sIGNATUREField;
        
        public int RESULTCODE {
            get {
                return this.rESULTCODEField;
            }
            set {
                this.rESULTCODEField = value;
            }
        }
        
        public int SUBRESULTCODE {
            get {
                return this.sUBRESULTCODEField;
            }
            set {
                this.sUBRESULTCODEField = value;
            }
        }
        
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        public string SIGNATURE {
            get {
                return this.sIGNATUREField;
            }
            set {
                this.sIGNATUREField = value;
            }
        }
    }
}
