namespace vimEx {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VirtualMachineConfigOptionDescriptor : DynamicData {
        
        private string keyField;
        
        private string descriptionField;
        
        private ManagedObjectReference[] hostField;
        
        private bool createSupportedField;
        
        private bool createSupportedFieldSpecified;
        
        private bool defaultConfigOptionField;
        
        private bool defaultConfigOptionFieldSpecified;
        
        private bool runSupportedField;
        
        private bool runSupportedFieldSpecified;
        
        private bool upgradeSupportedField;
        
        private bool upgradeSupportedFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("host", Order=2)]
        public ManagedObjectReference[] host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool createSupported {
            get {
                return this.createSupportedField;
            }
            set {
                this.createSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createSupportedSpecified {
            get {
                return this.createSupportedFieldSpecified;
            }
            set {
                this.createSupportedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool defaultConfigOption {
            get {
                return this.defaultConfigOptionField;
            }
            set {
                this.defaultConfigOptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultConfigOptionSpecified {
            get {
                return this.defaultConfigOptionFieldSpecified;
            }
            set {
                this.defaultConfigOptionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool runSupported {
            get {
                return this.runSupportedField;
            }
            set {
                this.runSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runSupportedSpecified {
            get {
                return this.runSupportedFieldSpecified;
            }
            set {
                this.runSupportedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool upgradeSupported {
            get {
                return this.upgradeSupportedField;
            }
            set {
                this.upgradeSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upgradeSupportedSpecified {
            get {
                return this.upgradeSupportedFieldSpecified;
            }
            set {
                this.upgradeSupportedFieldSpecified = value;
            }
        }
    }
}
