namespace ToolBox.Host.View.AliFenXiaoView
{
    public partial class PasteWordForm : Form
    {
        public List<string> list = new List<string>();
        public PasteWordForm()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
        }
        private void startBtn_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input leaves the dialog open and the list unchanged.
            if (!string.IsNullOrWhiteSpace(txtUrls.Text))
            {
                // Lines (CRLF or a bare LF) and commas both separate keywords, and quotes are
                // dropped, so "a,b\r\nc" gives a, b, c.
                var keywords = this.txtUrls.Text.Replace("'", "").Replace("\r\n", ",").Replace("\n", ",").Split(',');
                if (keywords != null && keywords.Length > 0)
                {
                    this.list = keywords.ToList();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }
    }
}
