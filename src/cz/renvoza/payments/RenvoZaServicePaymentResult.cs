namespace SysaLin.cz.renvoza.payments {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://payments.renvoza.cz/soap/")]
    public partial class RenvoZaServicePaymentResult {
        
        private long oRDERIDField;
        
        private int rESULTCODEField;
        
        private string rESULTDESCField;
        
        private string sIGNATUREField;
        
        public long ORDERID {
            get {
                return this.oRDERIDField;
            }
            set {
                this.oRDERIDField = value;
            }
        }
        
        public int RESULTCODE {
            get {
                return this.rESULTCODEField;
            }
            set {
                this.rESULTCODEField = value;
            }
        }
        
        public string RESULTDESC {
            get {
                return this.rESULTDESCField;
            }
            set {
                this.rESULTDESCField = value;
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
