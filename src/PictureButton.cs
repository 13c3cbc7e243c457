/*
 * A composite control holding a wide main button, a narrow arrow button and two combo boxes
 * stacked in the same spot; On_Load picks its behaviour from ButtonType. Type 0 lists
 * HIDValue.NoKeyCodes in cboKey and reports clicks to the host Form2, type 1 fills colorBox with
 * eight single-bit colour values, and type 2 fills colorBox with sixteen "Button" entries. Choices
 * made in either list are passed on through EndEvent with an EndArgs. Set ButtonType before
 * calling On_Load, and call On_Load only once, because each call attaches its handlers again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace TestProject
{
    public partial class PictureButton : UserControl
    {
        /// <summary>   
        /// ToolTip内容   
        /// </summary>   
        [Category("自定义属性")]
        public string Tipstring { get; set; }

        string _imageName;

        public int ButtonType { get; set; }
        public System.EventHandler<EndArgs> EndEvent;
        public byte KeyByte { get; set; }

        /// <summary>
        /// Reads the selected "num" value bound by InitCbo, e.g. green gives 2; with nothing
        /// selected, Convert.ToByte(null) gives 0.
        /// </summary>
        public byte ColorValue { get { return Convert.ToByte(colorBox.SelectedValue); } }

        public string ImageName { get { return _imageName; } set { _imageName = value; } }

        public override string Text { get { return this.button1.Text; } set { this.button1.Text = value; } }

        public PictureButton()
        {
            InitializeComponent();
            // Keeps the control itself from taking focus; UpdateStyles applies the changed style.
            this.SetStyle(ControlStyles.Selectable, false);
            this.UpdateStyles();
        }

        public void InitCbo()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("txt");
            dt.Columns.Add("num", typeof(int));
            dt.Columns.Add("col", typeof(Color));

            // Each value is a single bit, from 1 to 128, so any colour fits in one byte.
            dt.Rows.Add(StringMap.GetResourceString("红色"), 1,Color.Red);
            dt.Rows.Add(StringMap.GetResourceString("绿色"), 2, Color.Lime);
            dt.Rows.Add(StringMap.GetResourceString("蓝色"), 4, Color.Blue);
            dt.Rows.Add(StringMap.GetResourceString("青色"), 8, Color.Cyan);
            dt.Rows.Add(StringMap.GetResourceString("紫色"), 16, Color.Purple); 
            dt.Rows.Add(StringMap.GetResourceString("黄色"), 32, Color.Yellow);          
            dt.Rows.Add(StringMap.GetResourceString("黑色"), 64, Color.Black);
            dt.Rows.Add(StringMap.GetResourceString("白色"), 128, Color.White);
            colorBox.DataSource = dt;
            colorBox.ValueMember = "num";
            colorBox.DisplayMember = "txt";
            // With AfterColorSelected already attached by On_Load, this assignment raises it and
            // raises EndEvent at once.
            colorBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Keeps the designer's proportions. Example: width 220 gives button1 195 wide, button2 at
        /// x 194, and both combos 193 wide.
        /// </summary>
        public void SetWidth(int width)
        {
            Width = width;
            button1.Width = width - 25;
            button2.Location = new Point(width - 26, 0);
            cboKey.Width = width - 27;
            colorBox.Width = width - 27;
        }

        void InitJoy()
        {
            for(int i=1;i<17;i++)
            {
                colorBox.Items.Add("Button"+i.ToString());
            }
            this.button2.Click += new EventHandler(Color_Click);
            colorBox.SelectedIndexChanged += new EventHandler(AfterButtonSelected);
            colorBox.SelectedIndex = 1;
            // Each assignment raises SelectedIndexChanged, so AfterButtonSelected runs twice and
            // leaves "Button1" with KeyByte 0.
            colorBox.SelectedIndex = 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks Enter and Space as handled, so they never press the buttons
            // from the keyboard.
            if (keyData == Keys.Enter ||
                keyData == Keys.Space)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void AddArc(GraphicsPath graphicsPath, int index, Rectangle rect)
        {
            // Each call adds a 90-degree arc of rect; indexes 0 to 3 give the top-left, top-right,
            // bottom-right and bottom-left corners, and any other index throws.
            float[] angles = { 180, 270, 360, 90 };
            graphicsPath.AddArc(rect, angles[index], 90);            
        }

        public void On_Load(int index=0)
        {
            this.cboKey.DropDownStyle = ComboBoxStyle.DropDownList;
            cboKey.Visible = false;
            // Attached before DataSource is set, so binding the table below raises AfterSelected
            // for the first row.
            this.cboKey.SelectedIndexChanged += new EventHandler(AfterSelected);
            if (ButtonType == 0)
            {
                // HIDValue must have been constructed already, or this binds a null table.
                cboKey.DataSource = HIDValue.NoKeyCodes;
                cboKey.ValueMember = "val";
                cboKey.DisplayMember = "txt";
                cboKey.DropDownHeight = 500;
                this.button1.Click += new EventHandler(On_Click1);
                this.button2.Click += new EventHandler(On_Click2);

            }
            else if (ButtonType ==1)
            {

                this.button2.Click += new EventHandler(Color_Click);
                colorBox.SelectedIndexChanged += new EventHandler(AfterColorSelected);
                InitCbo();
                colorBox.SelectedIndex = index;

            }
            else if (ButtonType==2)
            {

                InitJoy();
            }
        }

        public void EndClick()
        {
            this.cboKey.Visible = false;
            this.cboKey.DroppedDown = false;
        }
        
        void On_Click1(object sender, EventArgs e)
        {
            // Assumes the host form is a Form2; any other form makes the cast null and the call
            // throws.
            EndClick();
            (this.FindForm() as Form2).btn_Click(this);
        }

        void On_Click2(object sender, EventArgs e)
        {
            this.cboKey.Visible = true;
            this.cboKey.DroppedDown = true;
            (this.FindForm() as Form2).btn_Click(this);            
        }

        void Color_Click(object sender, EventArgs e)
        {
            this.colorBox.Visible = true;
            this.colorBox.DroppedDown = true;
        }

        void AfterSelected(object sender, EventArgs e)
        {

            if (EndEvent != null)
            {
                EndArgs endarg = new EndArgs();
                endarg.text = this.cboKey.Text;
                // Unboxing works because the bound "val" column is typed byte.
                endarg.value = (byte)this.cboKey.SelectedValue;
                // The sender passed is always null.
                EndEvent(null, endarg);
            }
            EndClick();
        }

        void AfterColorSelected(object sender, EventArgs e)
        {
            if (colorBox.SelectedItem != null)
            {
                // SelectedItem is a DataRowView because the list is bound to a DataTable.
                DataRow dr = (colorBox.SelectedItem as DataRowView).Row;
                button1.BackColor = (Color)dr["col"];
                button1.Text = dr["txt"].ToString();
                if (EndEvent != null)
                {
                    EndEvent(null, new EndArgs());
                }
            }
        }

        void AfterButtonSelected(object sender, EventArgs e)
        {

            // Example: index 3 shows "Button4" and sets KeyByte to 3.
            button1.Text = "Button" + (colorBox.SelectedIndex + 1);
            KeyByte = (byte)colorBox.SelectedIndex;
            if (EndEvent != null)
            {
                EndEvent(null, new EndArgs());
            }
        }
    }

    /// <summary>
    /// Only AfterSelected fills these fields; the other handlers send the defaults 0 and null.
    /// </summary>
    public class EndArgs
    {
       public byte value;
        public string text;

    }
}
