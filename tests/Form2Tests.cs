/*
 * Drives Form2 through its real controls. Each test opens a shown form and finds PictureButtons
 * and their inner controls by Name. It then acts as a user would, either clicking the ↓ button and
 * choosing a list entry or feeding key-down messages to a focused face button. Assertions read
 * back Text, KeyByte, ColorValue and the face's BackColor. Application.DoEvents after each step
 * lets queued window messages run before anything is checked, and the assembly-wide attribute
 * below runs tests one at a time.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestProject.Tests
{
    public class Form2Tests
    {
        /// <summary>
        /// Looks only at direct children, through the ControlCollection name indexer; a missing
        /// name gives null, so the failure shows up later as a NullReferenceException rather than
        /// at the cast.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls[name];
        }

        static Form2 Open()
        {
            Form2 form = new Form2();
            // Show creates the window handles and DoEvents runs the messages that showing queues,
            // so the controls are live before a test touches them.
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Clicks the ↓ of a PictureButton and picks an entry of the list it opens.</summary>
        static void Pick(PictureButton button, string list, string entry)
        {
            Find<Button>(button, "button2").PerformClick();
            ComboBox box = Find<ComboBox>(button, list);
            // FindStringExact gives -1 for an entry the list does not hold, which leaves nothing
            // selected instead of picking a wrong item.
            box.SelectedIndex = box.FindStringExact(entry);
            Application.DoEvents();
        }

        /// <summary>
        /// Hands a key-down message to the focused control as the message loop does; the form
        /// sees it first through KeyPreview.
        /// </summary>
        static void Press(Control focused, Keys key)
        {
            // 0x0100 is the Windows key-down message; reading Handle creates the control's handle
            // if it has none yet, and ProcessKeyMessage is non-public, so it is reached through
            // reflection.
            object[] message = { Message.Create(focused.Handle, 0x0100, (IntPtr)(int)key, IntPtr.Zero) };
            typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(focused, message);
        }

        [Fact]
        public void StartShowsTwoKeyButtonsAColourAndAJoystickButton()
        {
            using (Form2 form = Open())
            {
                foreach (string name in new[] { "keyButton1", "keyButton2" })
                {
                    PictureButton key = Find<PictureButton>(form, name);
                    Assert.Equal(0, key.ButtonType);
                    // Each key button's cboKey holds exactly one item per row of
                    // HIDValue.NoKeyCodes.
                    Assert.Equal(HIDValue.NoKeyCodes.Rows.Count, Find<ComboBox>(key, "cboKey").Items.Count);
                }
                // Before anything is chosen, the colour button holds ColorValue 1 and the joystick
                // button shows Button1.
                Assert.Equal(1, Find<PictureButton>(form, "colorButton").ColorValue);
                Assert.Equal("Button1", Find<PictureButton>(form, "joyButton").Text);
            }
        }

        [Fact]
        public void KeyFromTheListGoesToTheButtonWhoseListWasOpened()
        {
            using (Form2 form = Open())
            {
                PictureButton first = Find<PictureButton>(form, "keyButton1");
                PictureButton second = Find<PictureButton>(form, "keyButton2");
                Pick(first, "cboKey", "F13");
                Assert.Equal("F13", first.Text);
                Assert.Equal(104, first.KeyByte);

                // Picking on the second button must leave the first one's text and key byte as
                // they were, so each button keeps its own choice.
                Pick(second, "cboKey", "Mute");
                Assert.Equal("Mute", second.Text);
                Assert.Equal(127, second.KeyByte);
                Assert.Equal("F13", first.Text);
                Assert.Equal(104, first.KeyByte);
            }
        }

        [Fact]
        public void KeyFromTheKeyboardGoesToTheClickedKeyButton()
        {
            using (Form2 form = Open())
            {
                PictureButton button = Find<PictureButton>(form, "keyButton1");
                Button face = Find<Button>(button, "button1");
                // The face is clicked first, since a keyboard key goes only to the clicked key
                // button.
                face.PerformClick();

                // Keys.A is recorded as text A with key byte 4; D1 keeps its Keys name and gets
                // 30.
                Press(face, Keys.A);
                Assert.Equal("A", button.Text);
                Assert.Equal(4, button.KeyByte);

                Press(face, Keys.D1);
                Assert.Equal("D1", button.Text);
                Assert.Equal(30, button.KeyByte);

                // A lone Shift press must change nothing: text and key byte stay at D1 and 30.
                Press(face, Keys.ShiftKey);
                Assert.Equal("D1", button.Text);
                Assert.Equal(30, button.KeyByte);

                // Escape and Scroll Lock show their names in upper case, with key bytes 41 and 71.
                Press(face, Keys.Escape);
                Assert.Equal("ESCAPE", button.Text);
                Assert.Equal(41, button.KeyByte);

                Press(face, Keys.Scroll);
                Assert.Equal("SCROLL", button.Text);
                Assert.Equal(71, button.KeyByte);
            }
        }
    
        [Fact]
        public void ColourFromTheListPaintsTheButtonInTheUICulturesWords()
        {
            // The UI culture is saved here and restored in finally, so later tests on this thread
            // start from the culture they expect.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                using (Form2 form = Open())
                {
                    PictureButton button = Find<PictureButton>(form, "colorButton");
                    Button face = Find<Button>(button, "button1");
                    // In en-US the list offers English names: Blue gives a Color.Blue face and
                    // ColorValue 4, Black gives Color.Black and 64.
                    Pick(button, "colorBox", "Blue");
                    Assert.Equal("Blue", button.Text);
                    Assert.Equal(Color.Blue, face.BackColor);
                    Assert.Equal(4, button.ColorValue);

                    Pick(button, "colorBox", "Black");
                    Assert.Equal(Color.Black, face.BackColor);
                    Assert.Equal(64, button.ColorValue);
                }

                // A new form is opened after switching to zh-CN; its list offers 蓝色, which still
                // yields ColorValue 4, so the stored value does not depend on the language shown.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                using (Form2 form = Open())
                {
                    PictureButton button = Find<PictureButton>(form, "colorButton");
                    Pick(button, "colorBox", "蓝色");
                    Assert.Equal("蓝色", button.Text);
                    Assert.Equal(4, button.ColorValue);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void JoystickButtonFromTheListIsCountedFromZero()
        {
            using (Form2 form = Open())
            {
                PictureButton button = Find<PictureButton>(form, "joyButton");
                // The joystick button's list is also named colorBox; it holds Button1 to Button16.
                ComboBox list = Find<ComboBox>(button, "colorBox");
                Assert.Equal(16, list.Items.Count);
                Assert.Equal("Button16", list.Items[15]);

                // Button4 is the fourth entry and gives KeyByte 3, one less than the number in its
                // text.
                Pick(button, "colorBox", "Button4");
                Assert.Equal("Button4", button.Text);
                Assert.Equal(3, button.KeyByte);
            }
        }
    }
}
