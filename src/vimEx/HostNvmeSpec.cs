namespace vimEx {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeConnectSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeDiscoverSpec))]
    public class HostNvmeSpec : DynamicData {
        
        private string hbaNameField;
        
        private HostNvmeTransportParameters transportParametersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string hbaName {
            get {
                return this.hbaNameField;
            }
            set {
                this.hbaNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HostNvmeTransportParameters transportParameters {
            get {
                return this.transportParametersField;
            }
            set {
                this.transportParametersField = value;
            }
        }
    }
}
