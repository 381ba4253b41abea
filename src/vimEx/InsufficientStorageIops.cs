namespace vimEx {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class InsufficientStorageIops : VimFault {
        
        private long unreservedIopsField;
        
        private long requestedIopsField;
        
        private string datastoreNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long unreservedIops {
            get {
                return this.unreservedIopsField;
            }
            set {
                this.unreservedIopsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long requestedIops {
            get {
                return this.requestedIopsField;
            }
            set {
                this.requestedIopsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string datastoreName {
            get {
                return this.datastoreNameField;
            }
            set {
                this.datastoreNameField = value;
            }
        }
    }
}
