using Microsoft.Extensions.DependencyInjection;

namespace ToolBox.Host.View.ProductCollectionView
{
    /// <summary>
    /// 商品采集页：在采集首页、任务列表、任务详情之间切换，并转发这些页面的昵称更新
    /// </summary>
    public class ProductMainViewControl : UserControl
    {
        public delegate void UpdateNickNameDelegate(string nickName);

        public event UpdateNickNameDelegate UpdateNickNameEvent;

        private readonly IServiceProvider _serviceProvider;
        private ProductCollectionControl _collectionView;
        private TaskViewControl _taskView;
        private TaskDetailViewControl _taskDetailView;

        public ProductMainViewControl(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            Dock = DockStyle.Fill;
            SwitchView(1);
        }

        /// <summary>
        /// 切换视图：1 采集首页，2 任务列表，3 任务详情（taskId 为要显示的任务）
        /// </summary>
        public void SwitchView(int view, int? taskId = null)
        {
            Control control;
            switch (view)
            {
                case 2:
                    if (_taskView == null)
                    {
                        _taskView = _serviceProvider.GetRequiredService<TaskViewControl>();
                        _taskView.UpdateNickNameEvent += name => UpdateNickNameEvent?.Invoke(name);
                    }
                    control = _taskView;
                    break;
                case 3:
                    _taskDetailView ??= _serviceProvider.GetRequiredService<TaskDetailViewControl>();
                    if (taskId.HasValue)
                    {
                        _taskDetailView.GetTableData(taskId.Value);
                    }
                    control = _taskDetailView;
                    break;
                default:
                    _collectionView ??= _serviceProvider.GetRequiredService<ProductCollectionControl>();
                    control = _collectionView;
                    break;
            }
            Controls.Clear();
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }
    }
}
