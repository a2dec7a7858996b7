/*
 * Holds one page at a time: the collection home, the task list or a task detail page. Each page is
 * resolved from the service provider the first time it is needed and kept in a field. Switching
 * back later reuses that instance with its state. The control starts on the home page and relays
 * the task list's nickname updates to its own subscribers.
 */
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
        /// 任务列表页；创建时转发它的昵称更新（采集首页的开始按钮也经它的 UserAuth 检查登录和权限）
        /// </summary>
        public TaskViewControl TaskView
        {
            get
            {
                if (_taskView == null)
                {
                    _taskView = _serviceProvider.GetRequiredService<TaskViewControl>();
                    // Attached only when the page is first created, so the relay is hooked once.
                    _taskView.UpdateNickNameEvent += name => UpdateNickNameEvent?.Invoke(name);
                }
                return _taskView;
            }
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
                    control = TaskView;
                    break;
                case 3:
                    // Without taskId the detail page keeps what it showed last.
                    _taskDetailView ??= _serviceProvider.GetRequiredService<TaskDetailViewControl>();
                    if (taskId.HasValue)
                    {
                        _taskDetailView.GetTableData(taskId.Value);
                    }
                    control = _taskDetailView;
                    break;
                // Any number other than 2 or 3, including 1, shows the home page and reloads its
                // links.
                default:
                    _collectionView ??= _serviceProvider.GetRequiredService<ProductCollectionControl>();
                    _collectionView.GetTableData();
                    control = _collectionView;
                    break;
            }
            // Clear only detaches the previous page without disposing it, so its cached field can
            // add it back later.
            Controls.Clear();
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }
    }
}
