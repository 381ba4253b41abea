namespace vimEx {

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class VirtualMachineConfigInfoOverheadInfo : DynamicData {
        private long initialMemoryReservationField;
        private bool initialMemoryReservationFieldSpecified;
        private long initialSwapReservationField;
        private bool initialSwapReservationFieldSpecified;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public long initialMemoryReservation {
            get { return initialMemoryReservationField; }
            set { initialMemoryReservationField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool initialMemoryReservationSpecified {
            get { return initialMemoryReservationFieldSpecified; }
            set { initialMemoryReservationFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public long initialSwapReservation {
            get { return initialSwapReservationField; }
            set { initialSwapReservationField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool initialSwapReservationSpecified {
            get { return initialSwapReservationFieldSpecified; }
            set { initialSwapReservationFieldSpecified = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class VirtualMachineForkConfigInfo : DynamicData {
        private bool parentEnabledField;
        private bool parentEnabledFieldSpecified;
        private string childForkGroupIdField;
        private string parentForkGroupIdField;
        private string childTypeField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public bool parentEnabled {
            get { return parentEnabledField; }
            set { parentEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool parentEnabledSpecified {
            get { return parentEnabledFieldSpecified; }
            set { parentEnabledFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string childForkGroupId {
            get { return childForkGroupIdField; }
            set { childForkGroupIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 2)]
        public string parentForkGroupId {
            get { return parentForkGroupIdField; }
            set { parentForkGroupIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 3)]
        public string childType {
            get { return childTypeField; }
            set { childTypeField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class VirtualMachineGuestIntegrityInfo : DynamicData {
        private bool enabledField;
        private bool enabledFieldSpecified;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public bool enabled {
            get { return enabledField; }
            set { enabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool enabledSpecified {
            get { return enabledFieldSpecified; }
            set { enabledFieldSpecified = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    public class VirtualMachineContentLibraryItemInfo : DynamicData {
        private string contentLibraryItemUuidField;
        private string contentLibraryItemVersionField;

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public string contentLibraryItemUuid {
            get { return contentLibraryItemUuidField; }
            set { contentLibraryItemUuidField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string contentLibraryItemVersion {
            get { return contentLibraryItemVersionField; }
            set { contentLibraryItemVersionField = value; }
        }
    }
}
