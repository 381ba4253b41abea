using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace vimEx {
	
	[GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[SerializableAttribute()]
	[XmlTypeAttribute(Namespace="urn:vim25")]
	public class BaseConfigInfoFileBackingInfo : BaseConfigInfoBackingInfo {
		
		private string filePathField;
		
		private string backingObjectIdField;
		
		private BaseConfigInfoFileBackingInfo parentField;
		
		private long deltaSizeInMBField;

		private bool deltaSizeInMBFieldSpecified;

		private CryptoKeyId keyIdField;

		[XmlElementAttribute(Order=0)]
		public string filePath {
			get {
				return this.filePathField;
			}
			set {
				this.filePathField = value;
			}
		}

		[XmlElementAttribute(Order=1)]
		public string backingObjectId {
			get {
				return this.backingObjectIdField;
			}
			set {
				this.backingObjectIdField = value;
			}
		}

		[XmlElementAttribute(Order=2)]
		public BaseConfigInfoFileBackingInfo parent {
			get {
				return this.parentField;
			}
			set {
				this.parentField = value;
			}
		}

		[XmlElementAttribute(Order=3)]
		public long deltaSizeInMB {
			get {
				return this.deltaSizeInMBField;
			}
			set {
				this.deltaSizeInMBField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool deltaSizeInMBSpecified {
			get {
				return this.deltaSizeInMBFieldSpecified;
			}
			set {
				this.deltaSizeInMBFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=4)]
		public CryptoKeyId keyId {
			get {
				return this.keyIdField;
			}
			set {
				this.keyIdField = value;
			}
		}
	}
}
