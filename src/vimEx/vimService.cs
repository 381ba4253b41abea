namespace vimEx {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateHostSubSpecificationRequestType {
        private ManagedObjectReference _thisField;
        private ManagedObjectReference hostField;
        private HostSubSpecification hostSubSpecField;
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
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HostSubSpecification hostSubSpec {
            get {
                return this.hostSubSpecField;
            }
            set {
                this.hostSubSpecField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostSubSpecification : DynamicData {
        private string nameField;
        private System.DateTime createdTimeField;
        private sbyte[] dataField;
        private byte[] binaryDataField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime createdTime {
            get {
                return this.createdTimeField;
            }
            set {
                this.createdTimeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("data", Order=2)]
        public sbyte[] data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3)]
        public byte[] binaryData {
            get {
                return this.binaryDataField;
            }
            set {
                this.binaryDataField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateHostSpecificationRequestType {
        private ManagedObjectReference _thisField;
        private ManagedObjectReference hostField;
        private HostSpecification hostSpecField;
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
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HostSpecification hostSpec {
            get {
                return this.hostSpecField;
            }
            set {
                this.hostSpecField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostSpecification : DynamicData {
        private System.DateTime createdTimeField;
        private System.DateTime lastModifiedField;
        private bool lastModifiedFieldSpecified;
        private ManagedObjectReference hostField;
        private HostSubSpecification[] subSpecsField;
        private string changeIDField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime createdTime {
            get {
                return this.createdTimeField;
            }
            set {
                this.createdTimeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime lastModified {
            get {
                return this.lastModifiedField;
            }
            set {
                this.lastModifiedField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastModifiedSpecified {
            get {
                return this.lastModifiedFieldSpecified;
            }
            set {
                this.lastModifiedFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("subSpecs", Order=3)]
        public HostSubSpecification[] subSpecs {
            get {
                return this.subSpecsField;
            }
            set {
                this.subSpecsField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string changeID {
            get {
                return this.changeIDField;
            }
            set {
                this.changeIDField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ExecuteHostProfileRequestType {
        private ManagedObjectReference _thisField;
        private ManagedObjectReference hostField;
        private ProfileDeferredPolicyOptionParameter[] deferredParamField;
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
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("deferredParam", Order=2)]
        public ProfileDeferredPolicyOptionParameter[] deferredParam {
            get {
                return this.deferredParamField;
            }
            set {
                this.deferredParamField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateHostProfileRequestType {
        private ManagedObjectReference _thisField;
        private HostProfileConfigSpec configField;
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
        public HostProfileConfigSpec config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostProfileCompleteConfigSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostProfileHostBasedConfigSpec))]
    public class HostProfileConfigSpec : ProfileCreateSpec {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClusterProfileConfigSpec))]
    public class ClusterProfileCreateSpec : ProfileCreateSpec {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClusterProfileCompleteConfigSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClusterProfileConfigServiceCreateSpec))]
    public class ClusterProfileConfigSpec : ClusterProfileCreateSpec {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterProfileConfigServiceCreateSpec : ClusterProfileConfigSpec {
        private string[] serviceTypeField;
        [System.Xml.Serialization.XmlElementAttribute("serviceType", Order=0)]
        public string[] serviceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterProfileCompleteConfigSpec : ClusterProfileConfigSpec {
        private ComplianceProfile complyProfileField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ComplianceProfile complyProfile {
            get {
                return this.complyProfileField;
            }
            set {
                this.complyProfileField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ComplianceProfile : DynamicData {
        private ProfileExpression[] expressionField;
        private string rootExpressionField;
        [System.Xml.Serialization.XmlElementAttribute("expression", Order=0)]
        public ProfileExpression[] expression {
            get {
                return this.expressionField;
            }
            set {
                this.expressionField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string rootExpression {
            get {
                return this.rootExpressionField;
            }
            set {
                this.rootExpressionField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProfileSimpleExpression))]
    public class ProfileExpression : DynamicData {
        private string idField;
        private string displayNameField;
        private bool negatedField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string displayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool negated {
            get {
                return this.negatedField;
            }
            set {
                this.negatedField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ProfileSimpleExpression : ProfileExpression {
        private string expressionTypeField;
        private KeyAnyValue[] parameterField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string expressionType {
            get {
                return this.expressionTypeField;
            }
            set {
                this.expressionTypeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("parameter", Order=1)]
        public KeyAnyValue[] parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostProfileSerializedHostProfileSpec))]
    public class ProfileSerializedCreateSpec : ProfileCreateSpec {
        private string profileConfigStringField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string profileConfigString {
            get {
                return this.profileConfigStringField;
            }
            set {
                this.profileConfigStringField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostProfileSerializedHostProfileSpec : ProfileSerializedCreateSpec {
        private ManagedObjectReference validatorHostField;
        private bool validatingField;
        private bool validatingFieldSpecified;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference validatorHost {
            get {
                return this.validatorHostField;
            }
            set {
                this.validatorHostField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool validating {
            get {
                return this.validatingField;
            }
            set {
                this.validatingField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validatingSpecified {
            get {
                return this.validatingFieldSpecified;
            }
            set {
                this.validatingFieldSpecified = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostProfileHostBasedConfigSpec : HostProfileConfigSpec {
        private ManagedObjectReference hostField;
        private bool useHostProfileEngineField;
        private bool useHostProfileEngineFieldSpecified;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool useHostProfileEngine {
            get {
                return this.useHostProfileEngineField;
            }
            set {
                this.useHostProfileEngineField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useHostProfileEngineSpecified {
            get {
                return this.useHostProfileEngineFieldSpecified;
            }
            set {
                this.useHostProfileEngineFieldSpecified = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostProfileCompleteConfigSpec : HostProfileConfigSpec {
        private HostApplyProfile applyProfileField;
        private ComplianceProfile customComplyProfileField;
        private bool disabledExpressionListChangedField;
        private string[] disabledExpressionListField;
        private ManagedObjectReference validatorHostField;
        private bool validatingField;
        private bool validatingFieldSpecified;
        private HostProfileConfigInfo hostConfigField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HostApplyProfile applyProfile {
            get {
                return this.applyProfileField;
            }
            set {
                this.applyProfileField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ComplianceProfile customComplyProfile {
            get {
                return this.customComplyProfileField;
            }
            set {
                this.customComplyProfileField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool disabledExpressionListChanged {
            get {
                return this.disabledExpressionListChangedField;
            }
            set {
                this.disabledExpressionListChangedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("disabledExpressionList", Order=3)]
        public string[] disabledExpressionList {
            get {
                return this.disabledExpressionListField;
            }
            set {
                this.disabledExpressionListField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ManagedObjectReference validatorHost {
            get {
                return this.validatorHostField;
            }
            set {
                this.validatorHostField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool validating {
            get {
                return this.validatingField;
            }
            set {
                this.validatingField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validatingSpecified {
            get {
                return this.validatingFieldSpecified;
            }
            set {
                this.validatingFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public HostProfileConfigInfo hostConfig {
            get {
                return this.hostConfigField;
            }
            set {
                this.hostConfigField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostProfileConfigInfo : ProfileConfigInfo {
        private HostApplyProfile applyProfileField;
        private ComplianceProfile defaultComplyProfileField;
        private ComplianceLocator[] defaultComplyLocatorField;
        private ComplianceProfile customComplyProfileField;
        private string[] disabledExpressionListField;
        private ProfileDescription descriptionField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HostApplyProfile applyProfile {
            get {
                return this.applyProfileField;
            }
            set {
                this.applyProfileField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ComplianceProfile defaultComplyProfile {
            get {
                return this.defaultComplyProfileField;
            }
            set {
                this.defaultComplyProfileField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("defaultComplyLocator", Order=2)]
        public ComplianceLocator[] defaultComplyLocator {
            get {
                return this.defaultComplyLocatorField;
            }
            set {
                this.defaultComplyLocatorField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ComplianceProfile customComplyProfile {
            get {
                return this.customComplyProfileField;
            }
            set {
                this.customComplyProfileField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("disabledExpressionList", Order=4)]
        public string[] disabledExpressionList {
            get {
                return this.disabledExpressionListField;
            }
            set {
                this.disabledExpressionListField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ProfileDescription description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ComplianceLocator : DynamicData {
        private string expressionNameField;
        private ProfilePropertyPath applyPathField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string expressionName {
            get {
                return this.expressionNameField;
            }
            set {
                this.expressionNameField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ProfilePropertyPath applyPath {
            get {
                return this.applyPathField;
            }
            set {
                this.applyPathField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ProfileDescription : DynamicData {
        private ProfileDescriptionSection[] sectionField;
        [System.Xml.Serialization.XmlElementAttribute("section", Order=0)]
        public ProfileDescriptionSection[] section {
            get {
                return this.sectionField;
            }
            set {
                this.sectionField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ProfileDescriptionSection : DynamicData {
        private ExtendedElementDescription descriptionField;
        private LocalizableMessage[] messageField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExtendedElementDescription description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("message", Order=1)]
        public LocalizableMessage[] message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterProfileConfigInfo : ProfileConfigInfo {
        private ComplianceProfile complyProfileField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ComplianceProfile complyProfile {
            get {
                return this.complyProfileField;
            }
            set {
                this.complyProfileField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateReferenceHostRequestType {
        private ManagedObjectReference _thisField;
        private ManagedObjectReference hostField;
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
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostProfileResetValidationStateRequestType {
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
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateClusterProfileRequestType {
        private ManagedObjectReference _thisField;
        private ClusterProfileConfigSpec configField;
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
        public ClusterProfileConfigSpec config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class FindAssociatedProfileRequestType {
        private ManagedObjectReference _thisField;
        private ManagedObjectReference entityField;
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
        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class QueryPolicyMetadataRequestType {
        private ManagedObjectReference _thisField;
        private string[] policyNameField;
        private ManagedObjectReference profileField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("policyName", Order=1)]
        public string[] policyName {
            get {
                return this.policyNameField;
            }
            set {
                this.policyNameField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ManagedObjectReference profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class CreateProfileRequestType {
        private ManagedObjectReference _thisField;
        private ProfileCreateSpec createSpecField;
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
        public ProfileCreateSpec createSpec {
            get {
                return this.createSpecField;
            }
            set {
                this.createSpecField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ExportProfileRequestType {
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
}
