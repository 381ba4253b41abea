namespace vimEx {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class QueryMemoryOverheadRequestType {
        private ManagedObjectReference _thisField;
        private long memorySizeField;
        private int videoRamSizeField;
        private bool videoRamSizeFieldSpecified;
        private int numVcpusField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public long memorySize {
            get { return memorySizeField; }
            set { memorySizeField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 2)]
        public int videoRamSize {
            get { return videoRamSizeField; }
            set { videoRamSizeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool videoRamSizeSpecified {
            get { return videoRamSizeFieldSpecified; }
            set { videoRamSizeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 3)]
        public int numVcpus {
            get { return numVcpusField; }
            set { numVcpusField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class PowerUpHostFromStandByRequestType {
        private ManagedObjectReference _thisField;
        private int timeoutSecField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public int timeoutSec {
            get { return timeoutSecField; }
            set { timeoutSecField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class PowerDownHostToStandByRequestType {
        private ManagedObjectReference _thisField;
        private int timeoutSecField;
        private bool evacuatePoweredOffVmsField;
        private bool evacuatePoweredOffVmsFieldSpecified;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public int timeoutSec {
            get { return timeoutSecField; }
            set { timeoutSecField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 2)]
        public bool evacuatePoweredOffVms {
            get { return evacuatePoweredOffVmsField; }
            set { evacuatePoweredOffVmsField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool evacuatePoweredOffVmsSpecified {
            get { return evacuatePoweredOffVmsFieldSpecified; }
            set { evacuatePoweredOffVmsFieldSpecified = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class ShutdownHostRequestType {
        private ManagedObjectReference _thisField;
        private bool forceField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public bool force {
            get { return forceField; }
            set { forceField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class RebootHostRequestType {
        private ManagedObjectReference _thisField;
        private bool forceField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public bool force {
            get { return forceField; }
            set { forceField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class ExitMaintenanceModeRequestType {
        private ManagedObjectReference _thisField;
        private int timeoutField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public int timeout {
            get { return timeoutField; }
            set { timeoutField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class EnterMaintenanceModeRequestType {
        private ManagedObjectReference _thisField;
        private int timeoutField;
        private bool evacuatePoweredOffVmsField;
        private bool evacuatePoweredOffVmsFieldSpecified;
        private HostMaintenanceSpec maintenanceSpecField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public int timeout {
            get { return timeoutField; }
            set { timeoutField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 2)]
        public bool evacuatePoweredOffVms {
            get { return evacuatePoweredOffVmsField; }
            set { evacuatePoweredOffVmsField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool evacuatePoweredOffVmsSpecified {
            get { return evacuatePoweredOffVmsFieldSpecified; }
            set { evacuatePoweredOffVmsFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 3)]
        public HostMaintenanceSpec maintenanceSpec {
            get { return maintenanceSpecField; }
            set { maintenanceSpecField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class DisconnectHostRequestType {
        private ManagedObjectReference _thisField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class ReconnectHostRequestType {
        private ManagedObjectReference _thisField;
        private HostConnectSpec cnxSpecField;
        private HostSystemReconnectSpec reconnectSpecField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public HostConnectSpec cnxSpec {
            get { return cnxSpecField; }
            set { cnxSpecField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 2)]
        public HostSystemReconnectSpec reconnectSpec {
            get { return reconnectSpecField; }
            set { reconnectSpecField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class HostSystemReconnectSpec : DynamicData {
        private bool syncStateField;
        private bool syncStateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public bool syncState {
            get { return syncStateField; }
            set { syncStateField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool syncStateSpecified {
            get { return syncStateFieldSpecified; }
            set { syncStateFieldSpecified = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class UpdateSystemSwapConfigurationRequestType {
        private ManagedObjectReference _thisField;
        private HostSystemSwapConfiguration sysSwapConfigField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public HostSystemSwapConfiguration sysSwapConfig {
            get { return sysSwapConfigField; }
            set { sysSwapConfigField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class HostSystemSwapConfiguration : DynamicData {
        private HostSystemSwapConfigurationSystemSwapOption[] optionField;

        [System.Xml.Serialization.XmlElement("option", Order = 0)]
        public HostSystemSwapConfigurationSystemSwapOption[] option {
            get { return optionField; }
            set { optionField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemSwapConfigurationDatastoreOption))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemSwapConfigurationDisabledOption))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemSwapConfigurationHostCacheOption))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemSwapConfigurationHostLocalSwapOption))]
    public class HostSystemSwapConfigurationSystemSwapOption : DynamicData {
        private int keyField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public int key {
            get { return keyField; }
            set { keyField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class HostSystemSwapConfigurationDatastoreOption : HostSystemSwapConfigurationSystemSwapOption {
        private string datastoreField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public string datastore {
            get { return datastoreField; }
            set { datastoreField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class HostSystemSwapConfigurationHostLocalSwapOption : HostSystemSwapConfigurationSystemSwapOption {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class HostSystemSwapConfigurationHostCacheOption : HostSystemSwapConfigurationSystemSwapOption {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class HostSystemSwapConfigurationDisabledOption : HostSystemSwapConfigurationSystemSwapOption {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class UpdateSystemResourcesRequestType {
        private ManagedObjectReference _thisField;
        private HostSystemResourceInfo resourceInfoField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public HostSystemResourceInfo resourceInfo {
            get { return resourceInfoField; }
            set { resourceInfoField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class HostSystemResourceInfo : DynamicData {
        private string keyField;
        private ResourceConfigSpec configField;
        private HostSystemResourceInfo[] childField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public string key {
            get { return keyField; }
            set { keyField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public ResourceConfigSpec config {
            get { return configField; }
            set { configField = value; }
        }

        [System.Xml.Serialization.XmlElement("child", Order = 2)]
        public HostSystemResourceInfo[] child {
            get { return childField; }
            set { childField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class QueryHostConnectionInfoRequestType {
        private ManagedObjectReference _thisField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class QueryTpmAttestationReportRequestType {
        private ManagedObjectReference _thisField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class DestroyCollectorRequestType {
        private ManagedObjectReference _thisField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class ResetCollectorRequestType {
        private ManagedObjectReference _thisField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class RewindCollectorRequestType {
        private ManagedObjectReference _thisField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class SetCollectorPageSizeRequestType {
        private ManagedObjectReference _thisField;
        private int maxCountField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public int maxCount {
            get { return maxCountField; }
            set { maxCountField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class RemoveFilterRequestType {
        private ManagedObjectReference _thisField;
        private string filterIdField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string filterId {
            get { return filterIdField; }
            set { filterIdField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class RemoveFilterEntitiesRequestType {
        private ManagedObjectReference _thisField;
        private string filterIdField;
        private ManagedObjectReference[] entitiesField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string filterId {
            get { return filterIdField; }
            set { filterIdField = value; }
        }

        [System.Xml.Serialization.XmlElement("entities", Order = 2)]
        public ManagedObjectReference[] entities {
            get { return entitiesField; }
            set { entitiesField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class AddFilterEntitiesRequestType {
        private ManagedObjectReference _thisField;
        private string filterIdField;
        private ManagedObjectReference[] entitiesField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string filterId {
            get { return filterIdField; }
            set { filterIdField = value; }
        }

        [System.Xml.Serialization.XmlElement("entities", Order = 2)]
        public ManagedObjectReference[] entities {
            get { return entitiesField; }
            set { entitiesField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class QueryFilterEntitiesRequestType {
        private ManagedObjectReference _thisField;
        private string filterIdField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string filterId {
            get { return filterIdField; }
            set { filterIdField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class QueryFilterInfoIdsRequestType {
        private ManagedObjectReference _thisField;
        private string filterIdField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string filterId {
            get { return filterIdField; }
            set { filterIdField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class QueryFilterNameRequestType {
        private ManagedObjectReference _thisField;
        private string filterIdField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public ManagedObjectReference _this {
            get { return _thisField; }
            set { _thisField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string filterId {
            get { return filterIdField; }
            set { filterIdField = value; }
        }
    }
}
