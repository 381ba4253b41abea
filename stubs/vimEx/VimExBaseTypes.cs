// Stand-in for the vim25 base data types of VMware's generated vim25 proxy that the vimEx classes derive from or hold (only those they name, without members they never use).
namespace vimEx {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ManagedObjectReference {
        private string typeField;
        private string ValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeOverRdmaParameters))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeOverFibreChannelParameters))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeOpaqueTransportParameters))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComplianceLocator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComplianceProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DVSHealthCheckConfig))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DVSNetworkResourcePoolAllocationInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DvsVmVnicResourceAllocation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnvironmentBrowserConfigOptionQuerySpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileQueryFlags))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostDatastoreBrowserSearchSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeDisconnectSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeTransportParameters))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSpecification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSubSpecification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemReconnectSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemResourceInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemSwapConfiguration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemSwapConfigurationSystemSwapOption))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostVFlashManagerVFlashCacheConfigSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostVFlashManagerVFlashResourceConfigSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostVsanInternalSystemCmmdsQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProfileDescription))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProfileDescriptionSection))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProfileExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualDiskSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineConfigInfoOverheadInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineConfigOptionDescriptor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineContentLibraryItemInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineForkConfigInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineGuestIntegrityInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineGuestQuiesceSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmConfigFileQueryFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmConfigFileQueryFlags))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmDiskFileQueryFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmDiskFileQueryFlags))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmfsUnmapBandwidthSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VsanNewPolicyBatch))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VsanPolicyChangeBatch))]
    public partial class DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class MethodFault {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InsufficientResourcesFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InsufficientStorageIops))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidAffinitySettingFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidBmcRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidDatastore))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidEvent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidFolder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidIpmiLoginInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidIpmiMacAddress))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidLicense))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidLocale))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidLogin))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidName))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidPrivilege))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmFaultToleranceIssue))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmMetadataManagerFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmMonitorIncompatibleForFaultTolerance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmToolsUpgradeFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmValidateMaxDevice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VsanFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WipeDiskFault))]
    public partial class VimFault : MethodFault {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostCommunication))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidArgument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManagedObjectNotFound))]
    public partial class RuntimeFault : MethodFault {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultInvalidVnic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultPnicInUse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultVnicAlreadyBound))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultVnicHasActivePaths))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultVnicHasMultipleUplinks))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultVnicHasNoUplinks))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultVnicHasWrongUplink))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultVnicInUse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultVnicIsLastPath))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IscsiFaultVnicNotBound))]
    public partial class IscsiFault : VimFault {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpiredFeatureLicense))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FailToEnableSPBM))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostInventoryFull))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InUseFeatureManipulationDisallowed))]
    public partial class NotEnoughLicenses : RuntimeFault {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LocalizedMethodFault : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class KeyAnyValue : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LocalizableMessage : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtendedElementDescription : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class Extension : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class Event : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class TaskReason : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClusterProfileConfigInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostProfileConfigInfo))]
    public partial class ProfileConfigInfo : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClusterProfileCreateSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostProfileConfigSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProfileSerializedCreateSpec))]
    public partial class ProfileCreateSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileDeferredPolicyOptionParameter : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfilePropertyPath : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostApplyProfile : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseConfigInfoFileBackingInfo))]
    public partial class BaseConfigInfoBackingInfo : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ComputeResourceHostSPBMLicenseInfo : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CryptoKeyId : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CryptoSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortConfigSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortgroupConfigSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSCapability : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSNetworkResourcePoolConfigSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DvsVmVnicResourcePoolConfigSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class EntityBackupConfig : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostConnectSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpConfig : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostMaintenanceSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ManagedEntityEventArgument : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ResourceConfigSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SharesInfo : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineProfileSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsDatastoreCreateSpec : DynamicData {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomFieldEvent : Event {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachinePowerState {
        
        /// <remarks/>
        poweredOff,
        
        /// <remarks/>
        poweredOn,
        
        /// <remarks/>
        suspended,
    }
}
