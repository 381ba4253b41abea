namespace vimEx {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DiscoverNvmeControllersRequestType {
        
        private ManagedObjectReference _thisField;
        
        private HostNvmeDiscoverSpec discoverSpecField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HostNvmeDiscoverSpec discoverSpec {
            get {
                return this.discoverSpecField;
            }
            set {
                this.discoverSpecField = value;
            }
        }
    }
}
