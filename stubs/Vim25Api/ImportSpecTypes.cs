// Stand-in for VMware's vim25 proxy (wsdl.exe from vim.wsdl): the import spec of one VM that CreateImportSpec gives
// and ImportVApp takes back, with only the field the stand-in vCenter reads.
namespace Vim25Api
{
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineImportSpec))]
    public partial class ImportSpec
    {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineImportSpec : ImportSpec {
        private VirtualMachineConfigSpec configSpecField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public VirtualMachineConfigSpec configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }
    }
}
