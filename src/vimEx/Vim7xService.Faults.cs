namespace vimEx {
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InUseFeatureManipulationDisallowed : NotEnoughLicenses {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostInventoryFull : NotEnoughLicenses {
        
        private int capacityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int capacity {
            get {
                return this.capacityField;
            }
            set {
                this.capacityField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FailToEnableSPBM : NotEnoughLicenses {
        
        private ManagedObjectReference csField;
        
        private string csNameField;
        
        private ComputeResourceHostSPBMLicenseInfo[] hostLicenseStatesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference cs {
            get {
                return this.csField;
            }
            set {
                this.csField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string csName {
            get {
                return this.csNameField;
            }
            set {
                this.csNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hostLicenseStates", Order=2)]
        public ComputeResourceHostSPBMLicenseInfo[] hostLicenseStates {
            get {
                return this.hostLicenseStatesField;
            }
            set {
                this.hostLicenseStatesField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpiredAddonLicense))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpiredEditionLicense))]
    public partial class ExpiredFeatureLicense : NotEnoughLicenses {
        
        private string featureField;
        
        private int countField;
        
        private System.DateTime expirationDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime expirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ExpiredEditionLicense : ExpiredFeatureLicense {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ExpiredAddonLicense : ExpiredFeatureLicense {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ManagedObjectNotFound : RuntimeFault {
        
        private ManagedObjectReference objField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference obj {
            get {
                return this.objField;
            }
            set {
                this.objField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodNotFound))]
    public partial class InvalidRequest : RuntimeFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MethodNotFound : InvalidRequest {
        
        private ManagedObjectReference receiverField;
        
        private string methodField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference receiver {
            get {
                return this.receiverField;
            }
            set {
                this.receiverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InvalidType : InvalidRequest {
        
        private string argumentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string argument {
            get {
                return this.argumentField;
            }
            set {
                this.argumentField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IncompatibleSetting))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidDasConfigArgument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidDasRestartPriorityForFtVm))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidDrsBehaviorForFtVm))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidIndexArgument))]
    public partial class InvalidArgument : RuntimeFault {
        
        private string invalidPropertyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string invalidProperty {
            get {
                return this.invalidPropertyField;
            }
            set {
                this.invalidPropertyField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InvalidIndexArgument : InvalidArgument {
        
        private string keyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InvalidDrsBehaviorForFtVm : InvalidArgument {
        
        private ManagedObjectReference vmField;
        
        private string vmNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string vmName {
            get {
                return this.vmNameField;
            }
            set {
                this.vmNameField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InvalidDasRestartPriorityForFtVm : InvalidArgument {
        
        private ManagedObjectReference vmField;
        
        private string vmNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string vmName {
            get {
                return this.vmNameField;
            }
            set {
                this.vmNameField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InvalidDasConfigArgument : InvalidArgument {
        
        private string entryField;
        
        private string clusterNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string entry {
            get {
                return this.entryField;
            }
            set {
                this.entryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string clusterName {
            get {
                return this.clusterNameField;
            }
            set {
                this.clusterNameField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IncompatibleSetting : InvalidArgument {
        
        private string conflictingPropertyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string conflictingProperty {
            get {
                return this.conflictingPropertyField;
            }
            set {
                this.conflictingPropertyField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNotConnected))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNotReachable))]
    public partial class HostCommunication : RuntimeFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostNotReachable : HostCommunication {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostNotConnected : HostCommunication {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WipeDiskFault : VimFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CannotChangeVsanClusterUuid))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CannotChangeVsanNodeUuid))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CannotMoveVsanEnabledHost))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CannotReconfigureVsanWhenHaEnabled))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DuplicateVsanNetworkInterface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VsanDiskFault))]
    public partial class VsanFault : VimFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskHasPartitions))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskIsLastRemainingNonSSD))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskIsNonLocal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskIsUSB))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskTooSmall))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DuplicateDisks))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InsufficientDisks))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VsanIncompatibleDiskMapping))]
    public partial class VsanDiskFault : VsanFault {
        
        private string deviceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VsanIncompatibleDiskMapping : VsanDiskFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsufficientDisks : VsanDiskFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DuplicateDisks : VsanDiskFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DiskTooSmall : VsanDiskFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DiskIsUSB : VsanDiskFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DiskIsNonLocal : VsanDiskFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DiskIsLastRemainingNonSSD : VsanDiskFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DiskHasPartitions : VsanDiskFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DuplicateVsanNetworkInterface : VsanFault {
        
        private string deviceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CannotReconfigureVsanWhenHaEnabled : VsanFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DestinationVsanDisabled))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VsanClusterUuidMismatch))]
    public partial class CannotMoveVsanEnabledHost : VsanFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VsanClusterUuidMismatch : CannotMoveVsanEnabledHost {
        
        private string hostClusterUuidField;
        
        private string destinationClusterUuidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string hostClusterUuid {
            get {
                return this.hostClusterUuidField;
            }
            set {
                this.hostClusterUuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string destinationClusterUuid {
            get {
                return this.destinationClusterUuidField;
            }
            set {
                this.destinationClusterUuidField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DestinationVsanDisabled : CannotMoveVsanEnabledHost {
        
        private string destinationClusterField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string destinationCluster {
            get {
                return this.destinationClusterField;
            }
            set {
                this.destinationClusterField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CannotChangeVsanNodeUuid : VsanFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CannotChangeVsanClusterUuid : VsanFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VmValidateMaxDevice : VimFault {
        
        private string deviceField;
        
        private int maxField;
        
        private int countField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ToolsAlreadyUpgraded))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ToolsAutoUpgradeNotSupported))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ToolsImageCopyFailed))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ToolsImageNotAvailable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ToolsImageSignatureCheckFailed))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ToolsUpgradeCancelled))]
    public partial class VmToolsUpgradeFault : VimFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ToolsUpgradeCancelled : VmToolsUpgradeFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ToolsImageSignatureCheckFailed : VmToolsUpgradeFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ToolsImageNotAvailable : VmToolsUpgradeFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ToolsImageCopyFailed : VmToolsUpgradeFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ToolsAutoUpgradeNotSupported : VmToolsUpgradeFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ToolsAlreadyUpgraded : VmToolsUpgradeFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VmMonitorIncompatibleForFaultTolerance : VimFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VmMetadataManagerFault : VimFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SecondaryVmAlreadyRegistered))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SecondaryVmNotRegistered))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmFaultToleranceConfigIssue))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmFaultToleranceConfigIssueWrapper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmFaultToleranceInvalidFileBacking))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmFaultToleranceOpIssuesList))]
    public partial class VmFaultToleranceIssue : VimFault {
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VmFaultToleranceOpIssuesList : VmFaultToleranceIssue {
        
        private LocalizedMethodFault[] errorsField;
        
        private LocalizedMethodFault[] warningsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("errors", Order=0)]
        public LocalizedMethodFault[] errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("warnings", Order=1)]
        public LocalizedMethodFault[] warnings {
            get {
                return this.warningsField;
            }
            set {
                this.warningsField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VmFaultToleranceInvalidFileBacking : VmFaultToleranceIssue {
        
        private string backingTypeField;
        
        private string backingFilenameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string backingType {
            get {
                return this.backingTypeField;
            }
            set {
                this.backingTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string backingFilename {
            get {
                return this.backingFilenameField;
            }
            set {
                this.backingFilenameField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VmFaultToleranceConfigIssueWrapper : VmFaultToleranceIssue {
        
        private string entityNameField;
        
        private ManagedObjectReference entityField;
        
        private LocalizedMethodFault errorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string entityName {
            get {
                return this.entityNameField;
            }
            set {
                this.entityNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public LocalizedMethodFault error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VmFaultToleranceConfigIssue : VmFaultToleranceIssue {
        
        private string reasonField;
        
        private string entityNameField;
        
        private ManagedObjectReference entityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string entityName {
            get {
                return this.entityNameField;
            }
            set {
                this.entityNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SecondaryVmNotRegistered : VmFaultToleranceIssue {
        
        private string instanceUuidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string instanceUuid {
            get {
                return this.instanceUuidField;
            }
            set {
                this.instanceUuidField = value;
            }
        }
    }
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SecondaryVmAlreadyRegistered : VmFaultToleranceIssue {
        
        private string instanceUuidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string instanceUuid {
            get {
                return this.instanceUuidField;
            }
            set {
                this.instanceUuidField = value;
            }
        }
    }
}
