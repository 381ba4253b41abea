namespace vimEx {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostNvmeOpaqueTransportParameters : HostNvmeTransportParameters {
        
        private string trtypeField;
        
        private string traddrField;
        
        private string adrfamField;
        
        private string trsvcidField;
        
        private byte[] tsasField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string trtype {
            get {
                return this.trtypeField;
            }
            set {
                this.trtypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string traddr {
            get {
                return this.traddrField;
            }
            set {
                this.traddrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string adrfam {
            get {
                return this.adrfamField;
            }
            set {
                this.adrfamField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string trsvcid {
            get {
                return this.trsvcidField;
            }
            set {
                this.trsvcidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=4)]
        public byte[] tsas {
            get {
                return this.tsasField;
            }
            set {
                this.tsasField = value;
            }
        }
    }
}
