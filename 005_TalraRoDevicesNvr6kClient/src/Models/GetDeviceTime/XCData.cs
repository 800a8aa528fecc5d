/*
 * Wraps a string so XmlSerializer writes it as a CDATA section, while implicit conversions let it
 * be used like a string.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class XCData : IXmlSerializable
{
    private string _value;

    public XCData() { }

    public XCData(string value) => _value = value;

    public static implicit operator string(XCData cdata) => cdata?._value;

    public static implicit operator XCData(string value) => new XCData(value);

    public XmlSchema GetSchema() => null;

    public void ReadXml(XmlReader reader)
    {
        // Reads the element's text content, whether plain or CDATA.
        _value = reader.ReadElementContentAsString();
    }

    public void WriteXml(XmlWriter writer)
    {
        // A null value writes an empty element.
        if (!(_value is null))
            writer.WriteCData(_value);
    }

    public override string ToString() => _value;
}
