using Xunit;

public class PartTests004
{
    [Fact]
    public void KeyComboDialog_gives_a_chord_and_a_single_binding_back_as_they_were_given()
    {
        using (var chord = new KeyComboDialog("Run script", "CTRL+K, CTRL+D"))
        {
            Assert.Equal("Run script", chord.Title);
            Assert.Equal("CTRL+K, CTRL+D", chord.ResultText);
        }
        using (var single = new KeyComboDialog("Run script", "CTRL+Shift+F5"))
        {
            Assert.Equal("CTRL+Shift+F5", single.ResultText);
        }
    }
}
