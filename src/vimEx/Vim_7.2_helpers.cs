namespace vimEx
{
    using System;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class DeselectVnicRequestType {
        private ManagedObjectReference _thisField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class SelectVnicRequestType {
        private ManagedObjectReference _thisField;

        private string deviceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class UpdateIpConfigRequestType {
        private ManagedObjectReference _thisField;

        private HostIpConfig ipConfigField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HostIpConfig ipConfig {
            get {
                return this.ipConfigField;
            }
            set {
                this.ipConfigField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class HostGetVFlashModuleDefaultConfigRequestType {
        private ManagedObjectReference _thisField;

        private string vFlashModuleField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string vFlashModule {
            get {
                return this.vFlashModuleField;
            }
            set {
                this.vFlashModuleField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class HostConfigVFlashCacheRequestType {
        private ManagedObjectReference _thisField;

        private HostVFlashManagerVFlashCacheConfigSpec specField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HostVFlashManagerVFlashCacheConfigSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class HostVFlashManagerVFlashCacheConfigSpec : DynamicData {
        private string defaultVFlashModuleField;

        private long swapCacheReservationInGBField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string defaultVFlashModule {
            get {
                return this.defaultVFlashModuleField;
            }
            set {
                this.defaultVFlashModuleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long swapCacheReservationInGB {
            get {
                return this.swapCacheReservationInGBField;
            }
            set {
                this.swapCacheReservationInGBField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class HostRemoveVFlashResourceRequestType {
        private ManagedObjectReference _thisField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class HostConfigureVFlashResourceRequestType {
        private ManagedObjectReference _thisField;

        private HostVFlashManagerVFlashResourceConfigSpec specField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HostVFlashManagerVFlashResourceConfigSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class HostVFlashManagerVFlashResourceConfigSpec : DynamicData {
        private string vffsUuidField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string vffsUuid {
            get {
                return this.vffsUuidField;
            }
            set {
                this.vffsUuidField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ConfigureVFlashResourceExRequestType {
        private ManagedObjectReference _thisField;

        private string[] devicePathField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("devicePath", Order=1)]
        public string[] devicePath {
            get {
                return this.devicePathField;
            }
            set {
                this.devicePathField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class DisconnectNvmeControllerRequestType {
        private ManagedObjectReference _thisField;

        private HostNvmeDisconnectSpec disconnectSpecField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HostNvmeDisconnectSpec disconnectSpec {
            get {
                return this.disconnectSpecField;
            }
            set {
                this.disconnectSpecField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class HostNvmeDisconnectSpec : DynamicData {
        private string hbaNameField;

        private string subnqnField;

        private int controllerNumberField;
        
        private bool controllerNumberFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string hbaName {
            get {
                return this.hbaNameField;
            }
            set {
                this.hbaNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string subnqn {
            get {
                return this.subnqnField;
            }
            set {
                this.subnqnField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int controllerNumber {
            get {
                return this.controllerNumberField;
            }
            set {
                this.controllerNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controllerNumberSpecified {
            get {
                return this.controllerNumberFieldSpecified;
            }
            set {
                this.controllerNumberFieldSpecified = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class QueryNetConfigRequestType {
        private ManagedObjectReference _thisField;

        private string nicTypeField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string nicType {
            get {
                return this.nicTypeField;
            }
            set {
                this.nicTypeField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class SelectVnicForNicTypeRequestType {
        private ManagedObjectReference _thisField;

        private string nicTypeField;

        private string deviceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string nicType {
            get {
                return this.nicTypeField;
            }
            set {
                this.nicTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class DeselectVnicForNicTypeRequestType {
        private ManagedObjectReference _thisField;

        private string nicTypeField;

        private string deviceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string nicType {
            get {
                return this.nicTypeField;
            }
            set {
                this.nicTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class HostVsanInternalSystemCmmdsQuery : DynamicData {
        private string typeField;

        private string uuidField;

        private string ownerField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class QueryCmmdsRequestType {
        private ManagedObjectReference _thisField;

        private HostVsanInternalSystemCmmdsQuery[] queriesField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("queries", Order=1)]
        public HostVsanInternalSystemCmmdsQuery[] queries {
            get {
                return this.queriesField;
            }
            set {
                this.queriesField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class QueryPhysicalVsanDisksRequestType {
        private ManagedObjectReference _thisField;

        private string[] propsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("props", Order=1)]
        public string[] props {
            get {
                return this.propsField;
            }
            set {
                this.propsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class QueryObjectsOnPhysicalVsanDiskRequestType {
        private ManagedObjectReference _thisField;

        private string[] disksField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("disks", Order=1)]
        public string[] disks {
            get {
                return this.disksField;
            }
            set {
                this.disksField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class QueryVsanObjectsRequestType {
        private ManagedObjectReference _thisField;

        private string[] uuidsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("uuids", Order=1)]
        public string[] uuids {
            get {
                return this.uuidsField;
            }
            set {
                this.uuidsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class AbdicateDomOwnershipRequestType {
        private ManagedObjectReference _thisField;

        private string[] uuidsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("uuids", Order=1)]
        public string[] uuids {
            get {
                return this.uuidsField;
            }
            set {
                this.uuidsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class QueryVsanStatisticsRequestType {
        private ManagedObjectReference _thisField;

        private string[] labelsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("labels", Order=1)]
        public string[] labels {
            get {
                return this.labelsField;
            }
            set {
                this.labelsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ReconfigureDomObjectRequestType {
        private ManagedObjectReference _thisField;

        private string uuidField;

        private string policyField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class QuerySyncingVsanObjectsRequestType {
        private ManagedObjectReference _thisField;

        private string[] uuidsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("uuids", Order=1)]
        public string[] uuids {
            get {
                return this.uuidsField;
            }
            set {
                this.uuidsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class RunVsanPhysicalDiskDiagnosticsRequestType {
        private ManagedObjectReference _thisField;

        private string[] disksField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("disks", Order=1)]
        public string[] disks {
            get {
                return this.disksField;
            }
            set {
                this.disksField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class GetVsanObjExtAttrsRequestType {
        private ManagedObjectReference _thisField;

        private string[] uuidsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("uuids", Order=1)]
        public string[] uuids {
            get {
                return this.uuidsField;
            }
            set {
                this.uuidsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class VsanPolicyChangeBatch : DynamicData {
        private string[] uuidField;

        private string policyField;

        [System.Xml.Serialization.XmlElementAttribute("uuid", Order=0)]
        public string[] uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ReconfigurationSatisfiableRequestType {
        private ManagedObjectReference _thisField;

        private VsanPolicyChangeBatch[] pcbsField;

        private bool ignoreSatisfiabilityField;

        private bool ignoreSatisfiabilityFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("pcbs", Order=1)]
        public VsanPolicyChangeBatch[] pcbs {
            get {
                return this.pcbsField;
            }
            set {
                this.pcbsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool ignoreSatisfiability {
            get {
                return this.ignoreSatisfiabilityField;
            }
            set {
                this.ignoreSatisfiabilityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ignoreSatisfiabilitySpecified {
            get {
                return this.ignoreSatisfiabilityFieldSpecified;
            }
            set {
                this.ignoreSatisfiabilityFieldSpecified = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class VsanNewPolicyBatch : DynamicData {
        private long[] sizeField;

        private string policyField;

        [System.Xml.Serialization.XmlElementAttribute("size", Order=0)]
        public long[] size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class CanProvisionObjectsRequestType {
        private ManagedObjectReference _thisField;

        private VsanNewPolicyBatch[] npbsField;

        private bool ignoreSatisfiabilityField;

        private bool ignoreSatisfiabilityFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("npbs", Order=1)]
        public VsanNewPolicyBatch[] npbs {
            get {
                return this.npbsField;
            }
            set {
                this.npbsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool ignoreSatisfiability {
            get {
                return this.ignoreSatisfiabilityField;
            }
            set {
                this.ignoreSatisfiabilityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ignoreSatisfiabilitySpecified {
            get {
                return this.ignoreSatisfiabilityFieldSpecified;
            }
            set {
                this.ignoreSatisfiabilityFieldSpecified = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class DeleteVsanObjectsRequestType {
        private ManagedObjectReference _thisField;

        private string[] uuidsField;

        private bool forceField;

        private bool forceFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("uuids", Order=1)]
        public string[] uuids {
            get {
                return this.uuidsField;
            }
            set {
                this.uuidsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool force {
            get {
                return this.forceField;
            }
            set {
                this.forceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool forceSpecified {
            get {
                return this.forceFieldSpecified;
            }
            set {
                this.forceFieldSpecified = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class UpgradeVsanObjectsRequestType {
        private ManagedObjectReference _thisField;

        private string[] uuidsField;

        private int newVersionField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("uuids", Order=1)]
        public string[] uuids {
            get {
                return this.uuidsField;
            }
            set {
                this.uuidsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int newVersion {
            get {
                return this.newVersionField;
            }
            set {
                this.newVersionField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class QueryVsanObjectUuidsByFilterRequestType {
        private ManagedObjectReference _thisField;

        private string[] uuidsField;

        private int limitField;

        private bool limitFieldSpecified;

        private int versionField;

        private bool versionFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("uuids", Order=1)]
        public string[] uuids {
            get {
                return this.uuidsField;
            }
            set {
                this.uuidsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int limit {
            get {
                return this.limitField;
            }
            set {
                this.limitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool limitSpecified {
            get {
                return this.limitFieldSpecified;
            }
            set {
                this.limitFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionSpecified {
            get {
                return this.versionFieldSpecified;
            }
            set {
                this.versionFieldSpecified = value;
            }
        }
    }
}
