namespace vimEx {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostNvmeDiscoverSpec : HostNvmeSpec {
        
        private bool autoConnectField;
        
        private bool autoConnectFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool autoConnect {
            get {
                return this.autoConnectField;
            }
            set {
                this.autoConnectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoConnectSpecified {
            get {
                return this.autoConnectFieldSpecified;
            }
            set {
                this.autoConnectFieldSpecified = value;
            }
        }
    }
}
