using Microsoft.Extensions.DependencyInjection;

namespace ToolBox.Host.View.ProductCollectionView
{
    /// <summary>
    /// 采集首页
    /// </summary>
    public class ProductCollectionControl : UserControl
    {
        private readonly IServiceProvider _serviceProvider;
        private AntdUI.Label titlelabel;
        private AntdUI.Button taskListbutton;

        public ProductCollectionControl(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 打开采集任务列表
        /// </summary>
        private void taskListbutton_Click(object sender, EventArgs e)
        {
            _serviceProvider.GetRequiredService<ProductMainViewControl>().SwitchView(2);
        }

        private void InitializeComponent()
        {
            titlelabel = new AntdUI.Label();
            taskListbutton = new AntdUI.Button();
            SuspendLayout();
            titlelabel.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold);
            titlelabel.Location = new Point(20, 16);
            titlelabel.Size = new Size(200, 30);
            titlelabel.Text = "商品采集";
            taskListbutton.Location = new Point(20, 60);
            taskListbutton.Size = new Size(140, 36);
            taskListbutton.Type = AntdUI.TTypeMini.Primary;
            taskListbutton.Text = "采集任务列表";
            taskListbutton.Click += taskListbutton_Click;
            BackColor = Color.White;
            Controls.Add(titlelabel);
            Controls.Add(taskListbutton);
            Name = "ProductCollectionControl";
            Size = new Size(1000, 600);
            ResumeLayout(false);
        }
    }
}
