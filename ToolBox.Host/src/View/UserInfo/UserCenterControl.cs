/*
 * Shows a user center with a left navigation column of two items and a content area to its right
 * that holds one view at a time. currLabel records the selected item, whose panel and label keep a
 * light blue background with blue text and border. Hover gives any item that highlight, and
 * leaving clears it only on an item that is not selected. A click disposes the current view,
 * resolves the matching control and clears the other item's highlight, while nickname changes from
 * the personal data view are passed on through this control's own event.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ToolBox.Host.View.UserInfo
{
    /// <summary>
    /// 用户中心
    /// </summary>
    public partial class UserCenterControl : UserControl
    {

        /// <summary>
        /// Holds the label of the selected navigation item; both MouseLeave handlers compare their
        /// sender against it so the selected item keeps its highlight.
        /// </summary>
        AntdUI.Label currLabel;
        private readonly IServiceProvider _serviceProvider;
        public UserCenterControl(IServiceProvider serviceProvider)
        {
            Dock = DockStyle.Fill;
            _serviceProvider = serviceProvider;
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Starts with the personal data item selected and its view shown; this first view
            // comes from Program.ServiceProvider, while the click handlers resolve from the
            // injected provider.
            currLabel = grzllabel;
            dockerpanel.Controls.Clear();
            PersonalDataControl personalData = Program.ServiceProvider.GetRequiredService<PersonalDataControl>();
            if (personalData != null)
            {
                personalData.UpdateNickNameEvent += UpdateNick;
                dockerpanel.Controls.Add(personalData);
            }
            grzlpanel.BorderWidth = 1;
            grzlpanel.Back = grzllabel.BackColor = Color.FromArgb(230, 244, 255);
            grzllabel.ForeColor = grzlpanel.BorderColor = Color.FromArgb(22, 119, 255);
        }

        private void grzllabel_MouseEnter(object sender, EventArgs e)
        {
            grzlpanel.BorderWidth = 1;
            grzlpanel.Back = grzllabel.BackColor = Color.FromArgb(230, 244, 255);
            grzllabel.ForeColor = grzlpanel.BorderColor = Color.FromArgb(22, 119, 255);
        }

        private void grzllabel_MouseLeave(object sender, EventArgs e)
        {
            // The designer wires this handler only to grzllabel, so the cast holds; when that
            // label is the selected one, the method returns and the highlight stays.
            if (currLabel == (AntdUI.Label)sender)
            {
                return;
            }
            grzlpanel.BorderWidth = 0;
            grzlpanel.Back = grzllabel.BackColor = Color.White;
            grzllabel.ForeColor = Color.FromArgb(0, 0, 0);
        }

        private void dgjllabel_MouseEnter(object sender, EventArgs e)
        {
            dgjlpanel.BorderWidth = 1;
            dgjlpanel.Back = dgjllabel.BackColor = Color.FromArgb(230, 244, 255);
            dgjllabel.ForeColor = dgjlpanel.BorderColor = Color.FromArgb(22, 119, 255);
        }

        private void dgjllabel_MouseLeave(object sender, EventArgs e)
        {
            // Same guard as for grzllabel: the selected order record item keeps its highlight
            // after the pointer leaves.
            if (currLabel == (AntdUI.Label)sender)
            {
                return;
            }
            dgjlpanel.BorderWidth = 0;
            dgjlpanel.Back = dgjllabel.BackColor = Color.White;
            dgjllabel.ForeColor = Color.FromArgb(0, 0, 0);
        }

        private void grzllabel_Click(object sender, EventArgs e)
        {
            // Each click clears the view area, disposing the view it held, and adds a newly resolved
            // control. UpdateNick is attached to every new instance so nickname changes keep
            // reaching the owner. The other item is reset here because its own MouseLeave will not
            // run.
            currLabel = (AntdUI.Label)sender;
            // ToList copies the children first, because disposing a control removes it from its
            // parent's Controls and would change the collection during the loop.
            foreach (var old in dockerpanel.Controls.Cast<Control>().ToList()) old.Dispose();
            dockerpanel.Controls.Clear();
            var personalData = _serviceProvider.GetRequiredService<PersonalDataControl>();
            personalData.UpdateNickNameEvent += UpdateNick;
            dockerpanel.Controls.Add(personalData);
            dgjlpanel.BorderWidth = 0;
            dgjlpanel.Back = dgjllabel.BackColor = Color.White;
            dgjllabel.ForeColor = Color.FromArgb(0, 0, 0);

        }

        private void dgjllabel_Click(object sender, EventArgs e)
        {
            currLabel = (AntdUI.Label)sender;
            foreach (var old in dockerpanel.Controls.Cast<Control>().ToList()) old.Dispose();
            dockerpanel.Controls.Clear();
            var orderRecord = _serviceProvider.GetRequiredService<OrderRecordControl>();
            dockerpanel.Controls.Add(orderRecord);
            // UpdateTable is called on each newly resolved instance, after it has been added to
            // the content area.
            orderRecord.UpdateTable();
            grzlpanel.BorderWidth = 0;
            grzlpanel.Back = grzllabel.BackColor = Color.White;
            grzllabel.ForeColor = Color.FromArgb(0, 0, 0);
        }

        #region 个人资料
        public delegate void UpdateNickNameDelegate(string nickName);
        public event UpdateNickNameDelegate UpdateNickNameEvent;

        /// <summary>
        /// Needs at least one subscriber: with none, UpdateNickNameEvent is null and Invoke throws
        /// NullReferenceException.
        /// </summary>
        void UpdateNick(string name)
        {
            UpdateNickNameEvent.Invoke(name);
        }
        #endregion

    }
}
