namespace vimEx {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class RegisterExtensionRequestType {
        
        private ManagedObjectReference _thisField;
        
        private Extension extensionField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public Extension extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class FindExtensionRequestType {
        
        private ManagedObjectReference _thisField;
        
        private string extensionKeyField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string extensionKey {
            get {
                return this.extensionKeyField;
            }
            set {
                this.extensionKeyField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class UnregisterExtensionRequestType {
        
        private ManagedObjectReference _thisField;
        
        private string extensionKeyField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string extensionKey {
            get {
                return this.extensionKeyField;
            }
            set {
                this.extensionKeyField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class QueryTargetCapabilitiesRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference hostField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class QueryConfigTargetRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference hostField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class QueryConfigOptionExRequestType {
        
        private ManagedObjectReference _thisField;
        
        private EnvironmentBrowserConfigOptionQuerySpec specField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public EnvironmentBrowserConfigOptionQuerySpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class EnvironmentBrowserConfigOptionQuerySpec : DynamicData {
        
        private string keyField;
        
        private ManagedObjectReference hostField;
        
        private string[] guestIdField;
        
        [XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        [XmlElementAttribute("guestId", Order=2)]
        public string[] guestId {
            get {
                return this.guestIdField;
            }
            set {
                this.guestIdField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class QueryConfigOptionRequestType {
        
        private ManagedObjectReference _thisField;
        
        private string keyField;
        
        private ManagedObjectReference hostField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class QueryConfigOptionDescriptorRequestType {
        
        private ManagedObjectReference _thisField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class LookupDvPortGroupRequestType {
        
        private ManagedObjectReference _thisField;
        
        private string portgroupKeyField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string portgroupKey {
            get {
                return this.portgroupKeyField;
            }
            set {
                this.portgroupKeyField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateDVSHealthCheckConfigRequestType {
        
        private ManagedObjectReference _thisField;
        
        private DVSHealthCheckConfig[] healthCheckConfigField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute("healthCheckConfig", Order=1)]
        public DVSHealthCheckConfig[] healthCheckConfig {
            get {
                return this.healthCheckConfigField;
            }
            set {
                this.healthCheckConfigField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMwareDVSHealthCheckConfig))]
    public class DVSHealthCheckConfig : DynamicData {
        
        private bool enableField;
        
        private bool enableFieldSpecified;
        
        private int intervalField;
        
        private bool intervalFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public bool enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool enableSpecified {
            get {
                return this.enableFieldSpecified;
            }
            set {
                this.enableFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public int interval {
            get {
                return this.intervalField;
            }
            set {
                this.intervalField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool intervalSpecified {
            get {
                return this.intervalFieldSpecified;
            }
            set {
                this.intervalFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMwareDVSTeamingHealthCheckConfig))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMwareDVSVlanMtuHealthCheckConfig))]
    public class VMwareDVSHealthCheckConfig : DVSHealthCheckConfig {
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VMwareDVSTeamingHealthCheckConfig : VMwareDVSHealthCheckConfig {
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VMwareDVSVlanMtuHealthCheckConfig : VMwareDVSHealthCheckConfig {
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class CreateDVPortgroupRequestType {
        
        private ManagedObjectReference _thisField;
        
        private DVPortgroupConfigSpec specField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public DVPortgroupConfigSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class DVSRollbackRequestType {
        
        private ManagedObjectReference _thisField;
        
        private EntityBackupConfig entityBackupField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public EntityBackupConfig entityBackup {
            get {
                return this.entityBackupField;
            }
            set {
                this.entityBackupField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class EnableNetworkResourceManagementRequestType {
        
        private ManagedObjectReference _thisField;
        
        private bool enableField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public bool enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class DvsReconfigureVmVnicNetworkResourcePoolRequestType {
        
        private ManagedObjectReference _thisField;
        
        private DvsVmVnicResourcePoolConfigSpec[] configSpecField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute("configSpec", Order=1)]
        public DvsVmVnicResourcePoolConfigSpec[] configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class DvsVmVnicResourceAllocation : DynamicData {
        
        private long reservationQuotaField;
        
        private bool reservationQuotaFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public long reservationQuota {
            get {
                return this.reservationQuotaField;
            }
            set {
                this.reservationQuotaField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool reservationQuotaSpecified {
            get {
                return this.reservationQuotaFieldSpecified;
            }
            set {
                this.reservationQuotaFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class RemoveNetworkResourcePoolRequestType {
        
        private ManagedObjectReference _thisField;
        
        private string[] keyField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute("key", Order=1)]
        public string[] key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class AddNetworkResourcePoolRequestType {
        
        private ManagedObjectReference _thisField;
        
        private DVSNetworkResourcePoolConfigSpec[] configSpecField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute("configSpec", Order=1)]
        public DVSNetworkResourcePoolConfigSpec[] configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class DVSNetworkResourcePoolAllocationInfo : DynamicData {
        
        private long limitField;
        
        private bool limitFieldSpecified;
        
        private SharesInfo sharesField;
        
        private int priorityTagField;
        
        private bool priorityTagFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public long limit {
            get {
                return this.limitField;
            }
            set {
                this.limitField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool limitSpecified {
            get {
                return this.limitFieldSpecified;
            }
            set {
                this.limitFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public SharesInfo shares {
            get {
                return this.sharesField;
            }
            set {
                this.sharesField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public int priorityTag {
            get {
                return this.priorityTagField;
            }
            set {
                this.priorityTagField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool priorityTagSpecified {
            get {
                return this.priorityTagFieldSpecified;
            }
            set {
                this.priorityTagFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateNetworkResourcePoolRequestType {
        
        private ManagedObjectReference _thisField;
        
        private DVSNetworkResourcePoolConfigSpec[] configSpecField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute("configSpec", Order=1)]
        public DVSNetworkResourcePoolConfigSpec[] configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class RectifyDvsHostRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference[] hostsField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute("hosts", Order=1)]
        public ManagedObjectReference[] hosts {
            get {
                return this.hostsField;
            }
            set {
                this.hostsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class RefreshDVPortStateRequestType {
        
        private ManagedObjectReference _thisField;
        
        private string[] portKeysField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute("portKeys", Order=1)]
        public string[] portKeys {
            get {
                return this.portKeysField;
            }
            set {
                this.portKeysField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class ReconfigureDVPortRequestType {
        
        private ManagedObjectReference _thisField;
        
        private DVPortConfigSpec[] portField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute("port", Order=1)]
        public DVPortConfigSpec[] port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateDvsCapabilityRequestType {
        
        private ManagedObjectReference _thisField;
        
        private DVSCapability capabilityField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public DVSCapability capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
    }

    [GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class MoveDVPortRequestType {
        
        private ManagedObjectReference _thisField;
        
        private string[] portKeyField;
        
        private string destinationPortgroupKeyField;
        
        [XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        [XmlElementAttribute("portKey", Order=1)]
        public string[] portKey {
            get {
                return this.portKeyField;
            }
            set {
                this.portKeyField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string destinationPortgroupKey {
            get {
                return this.destinationPortgroupKeyField;
            }
            set {
                this.destinationPortgroupKeyField = value;
            }
        }
    }
}
