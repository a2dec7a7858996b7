/*
 * One row of the task list table with creation time, task type name and total, success, fail and
 * wait counts, plus a blue 查看 cell and a red 删除 cell created for each row.
 */
using AntdUI;

namespace ToolBox.Host.View.ProductCollectionView.Dto;

public class TaskViewData
{
    public int TaskId { get; set; }
    public string CreateTime { get; set; }
    public string TaskTypeName { get; set; }
    public int TotalCount { get; set; }
    public int SuccessCount { get; set; }
    public int FailCount { get; set; }
    public int WaitCount { get; set; }
    /// <summary>
    /// Rows start with Sort set to 1.
    /// </summary>
    public int Sort { get; set; } = 1;
    public CellText View { get; set; } = new CellText("查看") { Fore = System.Drawing.Color.FromArgb(22,119,255) };
        
    public CellText Delete { get; set; } = new CellText("删除") { Fore = System.Drawing.Color.Red };
}
