/*
 * Shows the user's orders in a table and acts on clicks in it. Init defines the columns once. The
 * public UpdateTable fetches the order list when an auth token exists, turns each order into a row
 * whose status text and action word depend on its status, creation time and end date, and replaces
 * the table's data source. A click in the handled column applies the same rules to the row: unpaid
 * orders are paid or cancelled, paid ones open the package form for renewal, and a cancel reloads
 * the table.
 */
using ToolBox.Host.View.UserInfo.Dto;
using ToolBox.Domain.Models.Payment;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Host.View.Recharge;
using ToolBox.Common.Enums;
using ToolBox.Common;
using ToolBox.Domain.Services;
using System.Windows.Forms;
namespace ToolBox.Host.View.UserInfo
{
    public partial class OrderRecordControl : UserControl
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Columns are set up at construction, but rows appear only once UpdateTable runs.
        /// </summary>
        public OrderRecordControl(ISoltefenAPIService soltefenAPIService, IServiceProvider serviceProvider)
        {
            InitializeComponent();
            _soltefenAPIService = soltefenAPIService;
            _serviceProvider = serviceProvider;
            Init();
        }
        private void Init()
        {           
            Dock = DockStyle.Fill;
            table.EmptyHeader = true;
            this.table.BackColor = Color.White;
            this.table.Gap = 6;
            this.table.ClipboardCopy = true;
            this.table.CellClick += Table1_CellClick;
            // Hidden columns carry UserOrderId, Status and Operate on each row without showing
            // them; the click handler reads these values from the row record.
            var columns = new AntdUI.ColumnCollection() {
                new AntdUI.Column("Sort", "序号"),
                new AntdUI.Column("UserOrderId", "订单ID") { Visible = false },
                new AntdUI.Column("OrderDate", "订购日期"),
                new AntdUI.Column("OrderType", "订购版本"),
                new AntdUI.Column("StartTime", "开始时间"),
                new AntdUI.Column("EndTime", "结束时间"),
                new AntdUI.Column("OrderAmount", "订单金额"),
                new AntdUI.Column("DiscountAmount", "优惠金额"),
                new AntdUI.Column("DiscountType", "优惠方式"),
                new AntdUI.Column("PayAmount", "实付金额"),
                new AntdUI.Column("StatusName", "状态"),
                new AntdUI.Column("Status", "") { Visible = false },
                new AntdUI.Column("OperateName", "操作"),
                new AntdUI.Column("Operate", "") { Visible = false }
            };
            this.table.Columns = columns;
        }
        /// <summary>
        /// Builds the rows from scratch on each call. A missing token, a null or failed result, or
        /// an empty list all leave the list empty, so the table is cleared rather than kept.
        /// </summary>
        public async void UpdateTable()
        {
            var order = new List<OrderRecordDto>();
            var token = await _soltefenAPIService.GetAuthToken();
            if (!string.IsNullOrEmpty(token))
            {
                var result = await _soltefenAPIService.Orderlist();
                if (result!=null && result.Success)
                {
                    if(result.Data?.Count() > 0)
                    {
                        // Sort is a 1-based running number in the order the service returns the
                        // orders, not an ID.
                        var index = 1;
                        foreach (var item in result.Data)
                        {
                            // Amounts go through Convert.ToInt32 before the 元 suffix, so only
                            // whole numbers are shown. The discount cells default to - and 无 until
                            // a coupon is found below.
                            var row = new OrderRecordDto()
                            {
                                Sort = index++,
                                UserOrderId = item.UserOrderId,
                                OrderDate = item.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"),//订购日期
                                OrderType = item.SaleProductName,                                
                                StartTime = item.BeginDate.ToString("yyyy-MM-dd HH:mm:ss"),//开始时间
                                EndTime = item.EndDate.ToString("yyyy-MM-dd HH:mm:ss"),//结束时间
                                OrderAmount = Convert.ToInt32(item.SumAmount).ToString() + "元",//订单金额
                                DiscountAmount = "-",//优惠金额
                                DiscountType = "无",//优惠方式
                                PayAmount = Convert.ToInt32(item.PayAmount).ToString() + "元",//实付金额
                                Status = item.Status,
                                Operate = item.SaleProductType,
                                OperateName = new AntdUI.CellText("")
                                {
                                    Fore = Color.FromArgb(22, 119, 255)
                                },
                            };
                            // Status 0 is unpaid: within one day of creation the row offers
                            // payment, and after that it is marked expired and offers deletion.
                            // For example, an order created at 10:00 shows 去支付 until 10:00 the
                            // next day and 删除 after that.
                            if(item.Status == 0)
                            {
                                row.StatusName = new AntdUI.CellText("未支付") { Fore = Color.FromArgb(245, 34, 45) };
                                if(item.CreateTime.AddDays(1) > DateTime.Now)
                                {
                                    row.OperateName = new AntdUI.CellText("去支付") { Fore = Color.FromArgb(22, 119, 255) };
                                    
                                }
                                else
                                {
                                    row.StatusName = new AntdUI.CellText("未支付（已过期）") { Fore = Color.FromArgb(245, 34, 45) };
                                    row.OperateName = new AntdUI.CellText("删除") { Fore = Color.FromArgb(22, 119, 255) };
                                }
                            }
                            else if(item.Status == 3)
                            {
                                // Status 3 keeps the empty action cell, so the row offers nothing
                                // to click.
                                row.StatusName = new AntdUI.CellText("未支付（已删除）") { Fore = Color.FromArgb(245, 34, 45) };
                            }
                            else
                            {
                                // Any other status counts as paid; the end date alone decides
                                // between active and expired, and both offer renewal.
                                if(item.EndDate > DateTime.Now)
                                {
                                    row.StatusName = new AntdUI.CellText("履约中") { Fore = Color.FromArgb(22, 119, 255) }; 
                                }
                                else
                                {
                                    row.StatusName = new AntdUI.CellText("已到期") { Fore = Color.FromArgb(0, 0, 0) };
                                }
                                row.OperateName = new AntdUI.CellText("续订") { Fore = Color.FromArgb(22, 119, 255) }; 
                            }
                            // A positive coupon ID replaces the default discount text with the
                            // whole-number amount and the coupon label.
                            if(item.UserCouponId > 0)
                            {
                                row.DiscountAmount = Convert.ToInt32(item.DiscountAmount).ToString()+"元";
                                row.DiscountType = "优惠券";
                            }                           
                            order.Add(row);
                        }
                    }
                }
            }
            this.table.DataSource = order;
        }
        /// <summary>
        /// Acts only on clicks in one column and ignores rows whose record is not an
        /// OrderRecordDto.
        /// </summary>
        private async void Table1_CellClick(object sender, AntdUI.TableClickEventArgs e)
        {
            if (e.ColumnIndex == 10)
            {
                if (e.Record is not OrderRecordDto order)
                    return;
                if (order.Status == 0)
                {
                  // The creation time is parsed back from the displayed text, so the one-day check
                  // is redone at click time. A row loaded as 去支付 just before its day ran out goes
                  // to cancellation if it is clicked afterwards.
                  DateTime createTime= Convert.ToDateTime(order.OrderDate);                  
                    if ( createTime.AddDays(1) > DateTime.Now)
                    {
                        // Fetches payment data and shows it in a modal pay form; the table is not
                        // reloaded afterwards.
                        var result = await _soltefenAPIService.OrderPay(new GetPayRequest() { UserOrderId = order.UserOrderId });
                        if (result != null)
                        {
                            if (result.Success)
                            {
                                var payform = _serviceProvider.GetRequiredService<PayForm>();
                                payform.PayInit(result.Data);
                                payform.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show(result.ErrorMessage, "提示");
                            }
                        }
                    }
                    else
                    {
                        // An expired unpaid order is cancelled, and on success the table reloads
                        // to show its new state.
                        var result = await _soltefenAPIService.CancelOrder(order.UserOrderId);
                        // A null result does nothing and shows no message.
                        if (result != null)
                        {
                            if (result.Success)
                            {
                                this.UpdateTable();
                            }
                            else
                            {
                                MessageBox.Show(result.ErrorMessage, "提示");
                            }
                        }
                    }
                   
                }
                else if (order.Status == 3)
                {
                    // Deleted orders have no action.
                    return;
                }
                else
                {
                    // Operate holds the product type; its enum description becomes the product
                    // name passed with the type to the package form.
                    var type = EnumExtensions.GetEnumDescription(typeof(SaleProductTypeEnum), (SaleProductTypeEnum)order.Operate);
                    var form = Program.ServiceProvider.GetRequiredService<OrderPackageForm>();
                    form.SetOrder(new Recharge.Dto.OrderDetail() { ProudctName = type, ProudctType = order.Operate});
                    form.ShowDialog();
                }
            }
        }

    }
}
