// Part of the maker's utility library, written for the script editor from what it calls (see README).
using System.Drawing;
using System.Windows.Forms;

namespace Mother4Util.Utility.Dialogs
{
    /// <summary>
    /// Edits a colour's alpha, red, green and blue, each 0 to 255; after OK, Color holds it.
    /// </summary>
    public class ColorEditDialog : Form
    {
        private NumericUpDown nudAlpha;
        private NumericUpDown nudRed;
        private NumericUpDown nudGreen;
        private NumericUpDown nudBlue;
        private Button bOK;
        private Button bCancel;

        /// <summary>
        /// Each box holds a whole number from 0 to 255, so every cast fits the range that FromArgb
        /// accepts.
        /// </summary>
        public Color Color
        {
            get { return Color.FromArgb((int)this.nudAlpha.Value, (int)this.nudRed.Value, (int)this.nudGreen.Value, (int)this.nudBlue.Value); }
        }

        public ColorEditDialog(Color color)
        {
            InitializeComponent();
            // Each channel is a byte, so it always lies within the box's 0 to 255 range.
            this.nudAlpha.Value = color.A;
            this.nudRed.Value = color.R;
            this.nudGreen.Value = color.G;
            this.nudBlue.Value = color.B;
        }

        /// <summary>
        /// Makes one label and number box; each row sits 28 pixels below the one before, so Blue at
        /// row 3 has its box at y 12 + 84 = 96. The row number also sets the tab order.
        /// </summary>
        private NumericUpDown AddChannel(string name, int row)
        {
            Label label = new Label() { AutoSize = true, Location = new Point(12, 14 + 28 * row), Text = name + ":" };
            NumericUpDown nud = new NumericUpDown() { Location = new Point(64, 12 + 28 * row), Maximum = 255, Size = new Size(60, 20), TabIndex = row };
            this.Controls.Add(label);
            this.Controls.Add(nud);
            return nud;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.nudAlpha = AddChannel("Alpha", 0);
            this.nudRed = AddChannel("Red", 1);
            this.nudGreen = AddChannel("Green", 2);
            this.nudBlue = AddChannel("Blue", 3);
            this.bOK = new Button() { DialogResult = DialogResult.OK, Location = new Point(12, 126), Size = new Size(75, 23), TabIndex = 4, Text = "OK" };
            this.bCancel = new Button() { DialogResult = DialogResult.Cancel, Location = new Point(93, 126), Size = new Size(75, 23), TabIndex = 5, Text = "Cancel" };
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(180, 161);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorEditDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Colour";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
