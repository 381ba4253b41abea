/*
 * Serializes vim request types with XmlSerializer under the urn:vim25 namespace. Each result is
 * parsed back into an XElement to check element names, order and xsi:type, and the same text is
 * deserialized to check that values survive. One request carries NVMe connection settings with an
 * RDMA transport subtype; the other copies a virtual disk with a file-backed spec subtype. Both go
 * through the one Write helper.
 */
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using vimEx;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// The vim 7.x request and data types serialize as vim25 XML and read back equal.
    /// </summary>
    [Collection("Vim25Xml")]
    public class VimExTests
    {
        private static readonly XNamespace s_vim25 = "urn:vim25";

        private static XElement Write<T>(T request, string element, out T readBack)
        {
            // The root attribute replaces the type's own root name with the request's vim25
            // element name and namespace.
            var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(element) { Namespace = "urn:vim25" });
            var writer = new StringWriter();
            serializer.Serialize(writer, request);
            // Deserializes the very text that is parsed below, with the same serializer, so the
            // XML checks and the value checks cover one encoding.
            readBack = (T)serializer.Deserialize(new StringReader(writer.ToString()));
            return XElement.Parse(writer.ToString());
        }

        [Fact]
        public void NvmeConnectSpecSerializesAsVim25AndReadsBack()
        {
            // The Specified flags follow XmlSerializer's pattern: an optional value field is
            // written only when its matching Specified flag is true. adminQueueSize is left unset
            // to test the absent case.
            var request = new ConnectNvmeControllerRequestType
            {
                _this = new ManagedObjectReference { type = "HostStorageSystem", Value = "storageSystem-12" },
                connectSpec = new HostNvmeConnectSpec
                {
                    hbaName = "vmhba65",
                    transportParameters = new HostNvmeOverRdmaParameters { address = "127.0.0.1", addressFamily = "ipv4", portNumber = 4420, portNumberSpecified = true },
                    subnqn = "nqn.2014-08.org.example:target",
                    controllerId = 7,
                    controllerIdSpecified = true,
                },
            };

            XElement xml = Write(request, "ConnectNvmeController", out var back);

            Assert.Equal(s_vim25 + "ConnectNvmeController", xml.Name);
            Assert.Equal("HostStorageSystem", (string)xml.Element(s_vim25 + "_this").Attribute("type"));
            XElement spec = xml.Element(s_vim25 + "connectSpec");
            // The child elements must appear in declaration order, and only the fields that were
            // set may appear.
            Assert.Equal(new[] { "hbaName", "transportParameters", "subnqn", "controllerId" }, System.Linq.Enumerable.Select(spec.Elements(), e => e.Name.LocalName));
            Assert.Null(spec.Element(s_vim25 + "adminQueueSize"));
            // The declared property type is a base type, so XmlSerializer writes xsi:type with the
            // derived class name. EndsWith allows a namespace prefix before that name.
            Assert.EndsWith("HostNvmeOverRdmaParameters", (string)spec.Element(s_vim25 + "transportParameters").Attribute(XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance") + "type"));

            Assert.Equal("storageSystem-12", back._this.Value);
            Assert.Equal("vmhba65", back.connectSpec.hbaName);
            Assert.Equal("nqn.2014-08.org.example:target", back.connectSpec.subnqn);
            Assert.Equal(7, back.connectSpec.controllerId);
            // A missing element leaves its Specified flag false after reading back.
            Assert.False(back.connectSpec.adminQueueSizeSpecified);
            var rdma = Assert.IsType<HostNvmeOverRdmaParameters>(back.connectSpec.transportParameters);
            Assert.Equal(4420, rdma.portNumber);
            Assert.Equal("127.0.0.1", rdma.address);
        }

        [Fact]
        public void CopyVirtualDiskWithFileBackedSpecSerializesItsXsiTypeAndReadsBack()
        {
            var request = new CopyVirtualDiskRequestType
            {
                _this = new ManagedObjectReference { type = "VirtualDiskManager", Value = "virtualDiskManager" },
                sourceName = "[ds1] web01/web01.vmdk",
                destName = "[ds1] web01/copy.vmdk",
                destSpec = new FileBackedVirtualDiskSpec { diskType = "thin", adapterType = "lsiLogic", capacityKb = 1048576 },
            };

            XElement xml = Write(request, "CopyVirtualDisk_Task", out var back);

            // Here the xsi:type value must match the derived class name exactly.
            Assert.Equal("FileBackedVirtualDiskSpec", (string)xml.Element(s_vim25 + "destSpec").Attribute(XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance") + "type"));
            var spec = Assert.IsType<FileBackedVirtualDiskSpec>(back.destSpec);
            Assert.Equal("thin", spec.diskType);
            // Reads capacityKb back as 1048576 KB, which is 1 GiB.
            Assert.Equal(1048576, spec.capacityKb);
        }
    }
}
