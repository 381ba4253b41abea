namespace vimEx {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostNvmeConnectSpec : HostNvmeSpec {
        
        private string subnqnField;
        
        private int controllerIdField;
        
        private bool controllerIdFieldSpecified;
        
        private int adminQueueSizeField;
        
        private bool adminQueueSizeFieldSpecified;
        
        private int keepAliveTimeoutField;
        
        private bool keepAliveTimeoutFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string subnqn {
            get {
                return this.subnqnField;
            }
            set {
                this.subnqnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int controllerId {
            get {
                return this.controllerIdField;
            }
            set {
                this.controllerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controllerIdSpecified {
            get {
                return this.controllerIdFieldSpecified;
            }
            set {
                this.controllerIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int adminQueueSize {
            get {
                return this.adminQueueSizeField;
            }
            set {
                this.adminQueueSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adminQueueSizeSpecified {
            get {
                return this.adminQueueSizeFieldSpecified;
            }
            set {
                this.adminQueueSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int keepAliveTimeout {
            get {
                return this.keepAliveTimeoutField;
            }
            set {
                this.keepAliveTimeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool keepAliveTimeoutSpecified {
            get {
                return this.keepAliveTimeoutFieldSpecified;
            }
            set {
                this.keepAliveTimeoutFieldSpecified = value;
            }
        }
    }
}
