using System;
using System.Windows.Forms;

namespace TestProject
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// The only HIDValue: its constructor fills HIDValue.NoKeyCodes, which the key buttons bind
        /// to in On_Load, so it is made first.
        /// </summary>
        HIDValue hidValue;

        /// <summary>
        /// The key button being set, remembered by btn_Click.
        /// </summary>
        PictureButton currentButton;

        public Form2()
        {
            hidValue = new HIDValue();
            InitializeComponent();

            foreach (PictureButton button in new PictureButton[] { keyButton1, keyButton2, colorButton, joyButton })
            {
                button.On_Load();
            }
            // Subscribed after On_Load, since binding already raises AfterSelected.
            keyButton1.EndEvent += new EventHandler<EndArgs>(Key_End);
            keyButton2.EndEvent += new EventHandler<EndArgs>(Key_End);
        }

        public void btn_Click(PictureButton button)
        {
            currentButton = button;
        }

        /// <summary>
        /// EndEvent carries a null sender, so the value goes to the remembered button.
        /// </summary>
        void Key_End(object sender, EndArgs e)
        {
            currentButton.KeyByte = e.value;
            currentButton.Text = e.text;
        }

        private void Form2_KeyDown(object sender, KeyEventArgs e)
        {
            if (currentButton == null)
            {
                return;
            }
            // The names in HIDValue are those of System.Windows.Forms.Keys; a key with none gives 0.
            byte code = hidValue.GetValueCode(e.KeyCode.ToString());
            if (code != 0)
            {
                currentButton.KeyByte = code;
                currentButton.Text = hidValue.GetCodeValue(code);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            new Form3().Show();
        }
    }
}
