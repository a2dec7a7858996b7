using ToolBox.Common;
using ToolBox.Common.Enums;
using Xunit;

namespace ToolBox.Tests;

public class CommonTests
{
    [Fact]
    public void GetPath_builds_picture_folder_from_enum_descriptions()
    {
        string folder = Utils.GetPath(ExportTypeEnum.pic, 7, 2, PicTypeEnum.mainPic, itemKey: "123");

        Assert.Equal($"{Utils.CurrPath}\\导出图片\\{DateTime.Now:yyyy-MM-dd}\\123\\主图", folder);
    }
}
