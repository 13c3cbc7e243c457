/*
 * Checks HIDValue's two translations, from report bytes to key names and from names to codes, and
 * StringMap's culture-dependent lookup.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace TestProject.Tests
{
    public class HIDValueTests
    {
        [Fact]
        public void CodesAndNamesTranslateBothWays()
        {
            HIDValue hid = new HIDValue();
            // The first byte gives the modifiers and the later bytes the keys, joined by plus; a
            // zero byte adds nothing.
            Assert.Equal("LShift+A+B", hid.GetCodeValue(new byte[] { 0x02, 0x00, 0x04, 0x05 }));
            // Name lookup ignores case, as "return" and "MUTE" show, and an unknown name gives 0.
            Assert.Equal(40, hid.GetValueCode("return"));
            Assert.Equal(0, hid.GetValueCode("NoSuchKey"));
            // A single code with no name gives an empty string.
            Assert.Equal("", hid.GetCodeValue((byte)50));
        }

        [Fact]
        public void ModifiersComeInTheirFixedOrderAndTableCodesResolve()
        {
            HIDValue hid = new HIDValue();
            // 0x03 lists LShift before LCtrl, and an all-zero report gives an empty string.
            Assert.Equal("LShift+LCtrl", hid.GetCodeValue(new byte[] { 0x03 }));
            Assert.Equal("", hid.GetCodeValue(new byte[] { 0x00, 0x00, 0x00 }));
            Assert.Equal("F13", hid.GetCodeValue((byte)104));
            Assert.Equal(127, hid.GetValueCode("MUTE"));
        }

        [Fact]
        public void StringMapKeepsKeysItHasNoEnglishFor()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                // In en-US a colour with an English entry is translated, and one without comes
                // back unchanged.
                Assert.Equal("Cyan", StringMap.GetResourceString("青色"));
                Assert.Equal("橙色", StringMap.GetResourceString("橙色"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
