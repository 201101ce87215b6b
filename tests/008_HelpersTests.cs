using System;
using System.IO;
using System.Text;
using Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16;
using Xunit;

public class PartTests008
{
    [Fact]
    public void FilteredReader_keeps_only_characters_valid_in_xml_1_0()
    {
        var bytes = Encoding.UTF8.GetBytes("a\u0001b\u000Bc\td\r\n\uFFFEe\u0085");
        using (var reader = new FilteredReader(new MemoryStream(bytes)))
        {
            Assert.Equal("abc\td\r\ne\u0085", reader.ReadToEnd());
        }
        Assert.False(FilteredReader.ValidateChar("1.1", 0x85 + 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => FilteredReader.ValidateChar("2.0", 'a'));
    }

    [Fact]
    public void NormalizingReader_turns_unicode_line_breaks_into_crlf_and_drops_or_rejects_invalid_characters()
    {
        Assert.Equal("a\r\nb\r\nc\nd\r\ne\r\nfg", NormalizingReader.NormalizeText("a\u2028b\u2029c\u0085d\u000Be\rf\u0001g"));
        using (var strict = new NormalizingReader(new StringReader("x\u0002"), false))
        {
            Assert.Throws<ArgumentException>(() => strict.ReadToEnd());
        }
    }

    [Fact]
    public void Licence_check_never_passes()
    {
        using (var service = new Ssms.StandIn.LicenceService())
        {
            Assert.NotEqual(WebGateway.ResultCode.Ok, WebGateway.Instance.PostValue("ANY-KEY"));
            Assert.NotEqual(WebGateway.ResultCode.Ok, WebGateway.Instance.PostEncodedValue("ANY-KEY"));
        }
    }
}
