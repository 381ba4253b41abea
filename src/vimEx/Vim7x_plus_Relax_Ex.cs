using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;


namespace vimEx {

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class QueryVmfsDatastoreExpandOptionsRequestType {
		
		private ManagedObjectReference _thisField;
		
		private ManagedObjectReference datastoreField;
		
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
		public ManagedObjectReference datastore {
			get {
				return this.datastoreField;
			}
			set {
				this.datastoreField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class QueryVmfsDatastoreExtendOptionsRequestType {
		
		private ManagedObjectReference _thisField;
		
		private ManagedObjectReference datastoreField;
		
		private string devicePathField;
		
		private bool suppressExpandCandidatesField;
		
		private bool suppressExpandCandidatesFieldSpecified;
		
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
		public ManagedObjectReference datastore {
			get {
				return this.datastoreField;
			}
			set {
				this.datastoreField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string devicePath {
			get {
				return this.devicePathField;
			}
			set {
				this.devicePathField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public bool suppressExpandCandidates {
			get {
				return this.suppressExpandCandidatesField;
			}
			set {
				this.suppressExpandCandidatesField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool suppressExpandCandidatesSpecified {
			get {
				return this.suppressExpandCandidatesFieldSpecified;
			}
			set {
				this.suppressExpandCandidatesFieldSpecified = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class CreateVmfsDatastoreRequestType {
		
		private ManagedObjectReference _thisField;
		
		private VmfsDatastoreCreateSpec specField;
		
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
		public VmfsDatastoreCreateSpec spec {
			get {
				return this.specField;
			}
			set {
				this.specField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class QueryVmfsDatastoreCreateOptionsRequestType {
		
		private ManagedObjectReference _thisField;
		
		private string devicePathField;
		
		private int vmfsMajorVersionField;
		
		private bool vmfsMajorVersionFieldSpecified;
		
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
		public string devicePath {
			get {
				return this.devicePathField;
			}
			set {
				this.devicePathField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public int vmfsMajorVersion {
			get {
				return this.vmfsMajorVersionField;
			}
			set {
				this.vmfsMajorVersionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool vmfsMajorVersionSpecified {
			get {
				return this.vmfsMajorVersionFieldSpecified;
			}
			set {
				this.vmfsMajorVersionFieldSpecified = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class QueryAvailableDisksForVmfsRequestType {
		
		private ManagedObjectReference _thisField;
		
		private ManagedObjectReference datastoreField;
		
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
		public ManagedObjectReference datastore {
			get {
				return this.datastoreField;
			}
			set {
				this.datastoreField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class UpdateLocalSwapDatastoreRequestType {
		
		private ManagedObjectReference _thisField;
		
		private ManagedObjectReference datastoreField;
		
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
		public ManagedObjectReference datastore {
			get {
				return this.datastoreField;
			}
			set {
				this.datastoreField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class DeleteFileRequestType {
		
		private ManagedObjectReference _thisField;
		
		private string datastorePathField;
		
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
		public string datastorePath {
			get {
				return this.datastorePathField;
			}
			set {
				this.datastorePathField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class SearchDatastoreSubFoldersRequestType {
		
		private ManagedObjectReference _thisField;
		
		private string datastorePathField;
		
		private HostDatastoreBrowserSearchSpec searchSpecField;
		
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
		public string datastorePath {
			get {
				return this.datastorePathField;
			}
			set {
				this.datastorePathField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public HostDatastoreBrowserSearchSpec searchSpec {
			get {
				return this.searchSpecField;
			}
			set {
				this.searchSpecField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class HostDatastoreBrowserSearchSpec : DynamicData {
		
		private FileQuery[] queryField;
		
		private FileQueryFlags detailsField;
		
		private bool searchCaseInsensitiveField;
		
		private bool searchCaseInsensitiveFieldSpecified;
		
		private string[] matchPatternField;
		
		private bool sortFoldersFirstField;
		
		private bool sortFoldersFirstFieldSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute("query", Order=0)]
		public FileQuery[] query {
			get {
				return this.queryField;
			}
			set {
				this.queryField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public FileQueryFlags details {
			get {
				return this.detailsField;
			}
			set {
				this.detailsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public bool searchCaseInsensitive {
			get {
				return this.searchCaseInsensitiveField;
			}
			set {
				this.searchCaseInsensitiveField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool searchCaseInsensitiveSpecified {
			get {
				return this.searchCaseInsensitiveFieldSpecified;
			}
			set {
				this.searchCaseInsensitiveFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("matchPattern", Order=3)]
		public string[] matchPattern {
			get {
				return this.matchPatternField;
			}
			set {
				this.matchPatternField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public bool sortFoldersFirst {
			get {
				return this.sortFoldersFirstField;
			}
			set {
				this.sortFoldersFirstField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool sortFoldersFirstSpecified {
			get {
				return this.sortFoldersFirstFieldSpecified;
			}
			set {
				this.sortFoldersFirstFieldSpecified = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FloppyImageFileQuery))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FolderFileQuery))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsoImageFileQuery))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(VmConfigFileQuery))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(VmDiskFileQuery))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(VmLogFileQuery))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(VmNvramFileQuery))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(VmSnapshotFileQuery))]
	public partial class FileQuery : DynamicData {
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VmLogFileQuery : FileQuery {
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VmNvramFileQuery : FileQuery {
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class FloppyImageFileQuery : FileQuery {
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class IsoImageFileQuery : FileQuery {
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VmSnapshotFileQuery : FileQuery {
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class FolderFileQuery : FileQuery {
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VmDiskFileQuery : FileQuery {
		
		private VmDiskFileQueryFilter filterField;
		
		private VmDiskFileQueryFlags detailsField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public VmDiskFileQueryFilter filter {
			get {
				return this.filterField;
			}
			set {
				this.filterField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public VmDiskFileQueryFlags details {
			get {
				return this.detailsField;
			}
			set {
				this.detailsField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VmDiskFileQueryFilter : DynamicData {
		
		private string[] diskTypeField;
		
		private int[] matchHardwareVersionField;
		
		private string[] controllerTypeField;
		
		private bool thinField;
		
		private bool thinFieldSpecified;
		
		private bool encryptedField;
		
		private bool encryptedFieldSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute("diskType", Order=0)]
		public string[] diskType {
			get {
				return this.diskTypeField;
			}
			set {
				this.diskTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("matchHardwareVersion", Order=1)]
		public int[] matchHardwareVersion {
			get {
				return this.matchHardwareVersionField;
			}
			set {
				this.matchHardwareVersionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("controllerType", Order=2)]
		public string[] controllerType {
			get {
				return this.controllerTypeField;
			}
			set {
				this.controllerTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public bool thin {
			get {
				return this.thinField;
			}
			set {
				this.thinField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool thinSpecified {
			get {
				return this.thinFieldSpecified;
			}
			set {
				this.thinFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public bool encrypted {
			get {
				return this.encryptedField;
			}
			set {
				this.encryptedField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool encryptedSpecified {
			get {
				return this.encryptedFieldSpecified;
			}
			set {
				this.encryptedFieldSpecified = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VmDiskFileQueryFlags : DynamicData {
		
		private bool diskTypeField;
		
		private bool capacityKbField;
		
		private bool hardwareVersionField;
		
		private bool controllerTypeField;
		
		private bool controllerTypeFieldSpecified;
		
		private bool diskExtentsField;
		
		private bool diskExtentsFieldSpecified;
		
		private bool thinField;
		
		private bool thinFieldSpecified;
		
		private bool encryptionField;
		
		private bool encryptionFieldSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public bool diskType {
			get {
				return this.diskTypeField;
			}
			set {
				this.diskTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public bool capacityKb {
			get {
				return this.capacityKbField;
			}
			set {
				this.capacityKbField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public bool hardwareVersion {
			get {
				return this.hardwareVersionField;
			}
			set {
				this.hardwareVersionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public bool controllerType {
			get {
				return this.controllerTypeField;
			}
			set {
				this.controllerTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool controllerTypeSpecified {
			get {
				return this.controllerTypeFieldSpecified;
			}
			set {
				this.controllerTypeFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public bool diskExtents {
			get {
				return this.diskExtentsField;
			}
			set {
				this.diskExtentsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool diskExtentsSpecified {
			get {
				return this.diskExtentsFieldSpecified;
			}
			set {
				this.diskExtentsFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=5)]
		public bool thin {
			get {
				return this.thinField;
			}
			set {
				this.thinField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool thinSpecified {
			get {
				return this.thinFieldSpecified;
			}
			set {
				this.thinFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=6)]
		public bool encryption {
			get {
				return this.encryptionField;
			}
			set {
				this.encryptionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool encryptionSpecified {
			get {
				return this.encryptionFieldSpecified;
			}
			set {
				this.encryptionFieldSpecified = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateConfigFileQuery))]
	public partial class VmConfigFileQuery : FileQuery {
		
		private VmConfigFileQueryFilter filterField;
		
		private VmConfigFileQueryFlags detailsField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public VmConfigFileQueryFilter filter {
			get {
				return this.filterField;
			}
			set {
				this.filterField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public VmConfigFileQueryFlags details {
			get {
				return this.detailsField;
			}
			set {
				this.detailsField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VmConfigFileQueryFilter : DynamicData {
		
		private int[] matchConfigVersionField;
		
		private bool encryptedField;
		
		private bool encryptedFieldSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute("matchConfigVersion", Order=0)]
		public int[] matchConfigVersion {
			get {
				return this.matchConfigVersionField;
			}
			set {
				this.matchConfigVersionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public bool encrypted {
			get {
				return this.encryptedField;
			}
			set {
				this.encryptedField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool encryptedSpecified {
			get {
				return this.encryptedFieldSpecified;
			}
			set {
				this.encryptedFieldSpecified = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VmConfigFileQueryFlags : DynamicData {
		
		private bool configVersionField;
		
		private bool encryptionField;
		
		private bool encryptionFieldSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public bool configVersion {
			get {
				return this.configVersionField;
			}
			set {
				this.configVersionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public bool encryption {
			get {
				return this.encryptionField;
			}
			set {
				this.encryptionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool encryptionSpecified {
			get {
				return this.encryptionFieldSpecified;
			}
			set {
				this.encryptionFieldSpecified = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class TemplateConfigFileQuery : VmConfigFileQuery {
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class FileQueryFlags : DynamicData {
		
		private bool fileTypeField;
		
		private bool fileSizeField;
		
		private bool modificationField;
		
		private bool fileOwnerField;
		
		private bool fileOwnerFieldSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public bool fileType {
			get {
				return this.fileTypeField;
			}
			set {
				this.fileTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public bool fileSize {
			get {
				return this.fileSizeField;
			}
			set {
				this.fileSizeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public bool modification {
			get {
				return this.modificationField;
			}
			set {
				this.modificationField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public bool fileOwner {
			get {
				return this.fileOwnerField;
			}
			set {
				this.fileOwnerField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool fileOwnerSpecified {
			get {
				return this.fileOwnerFieldSpecified;
			}
			set {
				this.fileOwnerFieldSpecified = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class SearchDatastoreRequestType {
		
		private ManagedObjectReference _thisField;
		
		private string datastorePathField;
		
		private HostDatastoreBrowserSearchSpec searchSpecField;
		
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
		public string datastorePath {
			get {
				return this.datastorePathField;
			}
			set {
				this.datastorePathField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public HostDatastoreBrowserSearchSpec searchSpec {
			get {
				return this.searchSpecField;
			}
			set {
				this.searchSpecField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class DisableHyperThreadingRequestType {
		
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

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class EnableHyperThreadingRequestType {
		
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

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class ListCACertificateRevocationListsRequestType {
		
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

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class ListCACertificatesRequestType {
		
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

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class ReplaceCACertificatesAndCRLsRequestType {
		
		private ManagedObjectReference _thisField;
		
		private string[] caCertField;
		
		private string[] caCrlField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public ManagedObjectReference _this {
			get {
				return this._thisField;
			}
			set {
				this._thisField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("caCert", Order=1)]
		public string[] caCert {
			get {
				return this.caCertField;
			}
			set {
				this.caCertField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("caCrl", Order=2)]
		public string[] caCrl {
			get {
				return this.caCrlField;
			}
			set {
				this.caCrlField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class InstallServerCertificateRequestType {
		
		private ManagedObjectReference _thisField;
		
		private string certField;
		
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
		public string cert {
			get {
				return this.certField;
			}
			set {
				this.certField = value;
			}
		}
	}

	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class GenerateCertificateSigningRequestByDnRequestType {
		
		private ManagedObjectReference _thisField;
		
		private string distinguishedNameField;
		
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
		public string distinguishedName {
			get {
				return this.distinguishedNameField;
			}
			set {
				this.distinguishedNameField = value;
			}
		}
	}

}
