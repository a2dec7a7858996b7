/*
 * One row of a user's order history, with dates and amounts kept as strings and the status and
 * operation shown through AntdUI cell text.
 */
using AntdUI;

namespace ToolBox.Host.View.UserInfo.Dto
{
    public class OrderRecordDto
    {
        public int Sort { get; set; } 
        public int UserOrderId { get; set; }
        public string OrderDate { get; set; }
        public string OrderType { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }    

        public string OrderAmount { get; set; }

        public string DiscountAmount { get; set; }

        public string DiscountType { get; set; }    

        public string PayAmount { get; set; }

        private int _status;
         
        /// <summary>
        /// The setter only stores the value, so StatusName is not updated from it here.
        /// </summary>
        public int Status
        {
            get { return _status; }
            set
            {
                _status = value;
            }
        }

        /// <summary>
        /// Set separately from Status; nothing in this class keeps the two in step.
        /// </summary>
        public CellText StatusName { get; set; }

        public int Operate { get; set; }

        public CellText OperateName { get; set; }

    }
}
