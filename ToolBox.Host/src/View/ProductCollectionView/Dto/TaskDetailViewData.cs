/*
 * One row of a task detail table whose status and action cells are rebuilt on every read from
 * Status, TaskStatus and FailReason. StatusName shows the status description and failure reason in
 * a color chosen by Status. Operate picks the action label from Status and shows a paused label
 * when the parent task is stopped.
 */
using System.Drawing;
using AntdUI;
using ToolBox.Common;
using ToolBox.Common.Enums;

namespace ToolBox.Host.View.ProductCollectionView.Dto;

public class TaskDetailViewData
{
    /// <summary>
    /// Both setters write into these fields, but each getter replaces them before returning, so a
    /// value set from outside is never read back.
    /// </summary>
    private CellText _statusNameCell;
    
    private CellText _operate;

    public string Title { get; set; }

    public string ItemUrl { get; set; }

    public string ItemKey { get; set; }

    public int Status { get; set; }
    public int TaskStatus { get; set; }
    public string FailReason { get; set; }

    public CellText StatusName
    {
        set { _statusNameCell = value; }
        get
        {
            // Joins description and reason with ':'; TrimEnd drops the colon when FailReason is
            // empty or null, so "X:" becomes "X".
            _statusNameCell = new CellText((EnumExtensions.GetEnumDescription(typeof(TaskStatusEnum), (TaskStatusEnum)Status) + ":" + FailReason)
                .TrimEnd(':'));
            // 红色
            if (Status == (int)TaskStatusEnum.downloadFail || Status == (int)TaskStatusEnum.exportFail || Status == (int)TaskStatusEnum.packetTranedFail)
            {
                _statusNameCell.Fore = Color.Red;
            }
            else if (Status == (int)TaskStatusEnum.downloadSuccess)
            {
                // downloadSuccess is drawn in olive, packetTraned in plain green.
                _statusNameCell.Fore = Color.FromArgb(107, 142, 35);
            }
            else if (Status == (int)TaskStatusEnum.packetTraned)
            {
                _statusNameCell.Fore = Color.Green;
            }
            else if (Status != (int)TaskStatusEnum.exportSuccess)
            {
                // 灰色
                _statusNameCell.Fore = Color.FromArgb(209, 209, 209);
            }

            // exportSuccess reaches here with no Fore set, so it keeps the table's default color.
            return _statusNameCell;
        }
    }

    public int TaskId { get; set; }
    public int TaskChildId { get; set; }

    public CellText Operate
    {
        set { _operate = value; }
        get
        {
            // exportSuccess offers 查看下载文件 in blue.
            if (Status == (int)TaskStatusEnum.exportSuccess)
            {
                _operate = new CellText("查看下载文件");
                _operate.Fore = Color.FromArgb(22, 119, 255);
            } 
            else if (Status == (int)TaskStatusEnum.downloadFail || Status == (int)TaskStatusEnum.exportFail)
            {
                // downloadFail and exportFail offer 重新执行; packetTranedFail is not among them, so
                // it falls to 移除.
                _operate = new CellText("重新执行");
                _operate.Fore = Color.FromArgb(101,153,216);
            }
            else
            {
                _operate = new CellText("移除");
                _operate.Fore = Color.Red;
            }

            // This runs after the choice above, so for wait, waitPage and downloadSuccess a
            // stopped parent task replaces 移除 with 已暂停.
            if (Status == (int)TaskStatusEnum.wait || Status == (int)TaskStatusEnum.waitPage || Status == (int)TaskStatusEnum.downloadSuccess)
            {
                if (TaskStatus == (int)TaskStatusEnum.stop)
                {
                    _operate = new CellText("已暂停");
                    _operate.Fore = Color.Red;
                }
            }

            return _operate;
        }
    }

    public int Type { get; set; }
    public int Sort { get; set; } = 1;
}
