/*
 * Groups the panel, label, picture box and SVG path of one navigation icon with its selection
 * flag.
 */
using System.Windows.Forms;
using AntdUI;

namespace ToolBox.Host.View.ProductCollectionView.Dto;

public class NavIconDto
{
    public AntdUI.Panel panel { get; set; }
    public AntdUI.Label label { get; set; }
    public PictureBox pictureBox { get; set; }
    public string svgPath { get; set; }
    public bool Select { get; set; }
}
