/*
 * Shows one coupon card laid out by the designer. Its colours and texts are applied only by
 * SetContent, so until that is called the card shows the designer's sample text and default
 * colours.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ToolBox.Host.View.Recharge
{
    public partial class CouponControl : UserControl
    {
        public CouponControl()
        {
            InitializeComponent();
        }
        public void SetContent(string manjian, string shiyong, string date, string amount)
        {
            BackColor = Color.FromArgb(255, 250, 243);
            BorderStyle = BorderStyle.FixedSingle;
            // The side panel and its label get the same red, so the label blends into the strip.
            panel1.Back = label8.BackColor = Color.FromArgb(255, 85, 85);
            label8.ForeColor = Color.White;
            label1.ForeColor = amountlabel.ForeColor = Color.FromArgb(255, 85, 85);
            shiyongcanpinlabel.ForeColor = qixianlabel.ForeColor = Color.FromArgb(197, 195, 191);
            shiyongcanpinvaluelabel.ForeColor = qixianvaluelabel.ForeColor = Color.FromArgb(159, 158, 155);
            manjianlabel.Text = manjian;
            shiyongcanpinvaluelabel.Text = shiyong;
            qixianvaluelabel.Text = date;
            // The amount sits right of the fixed ￥ label.
            amountlabel.Text = amount;
        }
    }
}
