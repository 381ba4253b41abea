namespace vimEx {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeOpaqueTransportParameters))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeOverFibreChannelParameters))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNvmeOverRdmaParameters))]
    public class HostNvmeTransportParameters : DynamicData {
    }
}
