namespace vimEx {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class InvalidIpmiMacAddress : VimFault {
        
        private string userProvidedMacAddressField;
        
        private string observedMacAddressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string userProvidedMacAddress {
            get {
                return this.userProvidedMacAddressField;
            }
            set {
                this.userProvidedMacAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string observedMacAddress {
            get {
                return this.observedMacAddressField;
            }
            set {
                this.observedMacAddressField = value;
            }
        }
    }
}
