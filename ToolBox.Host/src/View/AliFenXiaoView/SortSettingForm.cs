/*
 * Loads the Ali category list from ISysSortService into a checkbox tree, ticks and colours red the
 * categories whose keys were saved for the current user, and lets the user tick, invert, search,
 * import, export and save that selection. Init maps each service record to a FilterSort kept in
 * _list, and BindTreeView builds the whole tree with each TreeNode's Tag pointing at one
 * FilterSort. AfterCheck pushes a node's tick down to its descendants unless noCascade is set,
 * which invert and import rely on. Export writes the keys of ticked nodes and all their ancestors,
 * grouped by tree level, as JSON. Import ticks nodes listed in such a file, and save writes every
 * ticked key to a per-user XML setting that Init reads back.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Text;
using System.Windows.Forms;
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Services;
using ToolBox.Host.Dtos.AliFenXiao;
namespace ToolBox.Host.View.AliFenXiaoView
{
    public partial class SortSettingForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of the category records; only Init queries it.
        /// </summary>
        private readonly ISysSortService _sysSortService;
        /// <summary>
        /// Every category as a flat list; stays null when the service returns nothing, which
        /// LoadChildNodes checks before using it.
        /// </summary>
        private List<FilterSort> _list;
        /// <summary>
        /// Forms the prefix of the per-user settings file name used both when loading in Init and
        /// when saving.
        /// </summary>
        public int _userId;
        /// <summary>
        /// Matches of the latest search, rebuilt on every search and then reordered by similarity.
        /// </summary>
        private List<TreeNode> searchtreeNodes;
        private Microsoft.Extensions.Logging.ILogger<SortSettingForm> logger;
        /// <summary>
        /// Keys read by the latest import; SelectedNodes ticks each node whose FilterSort key
        /// appears here.
        /// </summary>
        private List<string> importSorts;
        /// <summary>
        /// True means the next click collapses the tree; the click handler flips it afterwards, so
        /// clicks alternate starting with collapse.
        /// </summary>
        bool CollapseAll = true;
        /// <summary>
        /// True while invert or import sets each node itself, so a parent's tick is not pushed down
        /// over its children.
        /// </summary>
        bool noCascade = false;
        /// <summary>
        /// The service and logger are assigned before Init because Init calls the service at once.
        /// </summary>
        public SortSettingForm(ISysSortService sysSortService, Microsoft.Extensions.Logging.ILogger<SortSettingForm> _logger)
        {
            InitializeComponent();
            _sysSortService = sysSortService;
            logger = _logger;
            Init();
        }
        /// <summary>
        /// 初始化树
        /// </summary>
        private void Init()
        {
            // Asks for the categories of SysAppType.Ali; with a null or empty result the tree
            // stays empty.
            var sysSorts = _sysSortService.GetSortList((int)SysAppType.Ali);
            if (sysSorts != null && sysSorts.Count > 0)
            {
                _list = sysSorts.Select(e => { return new FilterSort() { Keys = e.SortKey, Name = e.Name, Parentkey = e.ParentKey }; }).ToList();
                // Saved keys may be null or empty, hence the check below; unknown keys are
                // skipped.
                List<string> localfilterSortKeys = GetSortList();
                if (localfilterSortKeys != null && localfilterSortKeys.Count > 0)
                {
                    foreach (var item in localfilterSortKeys)
                    {
                        // Linear lookup per saved key; with duplicate keys in the list only the
                        // first match gets ticked.
                        var filterSortNode = _list.Where(e => e.Keys == item).FirstOrDefault();
                        if (filterSortNode != null)
                        {
                            filterSortNode.Checked = true;
                        }
                    }
                }
                BindTreeView(_list, treeView1);
            }
        }
        /// <summary>
        /// 绑定树
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="treeView"></param>
        public void BindTreeView(List<FilterSort> nodes, TreeView treeView)
        {
            // A category is a root only when its Parentkey is the string "0"; records whose parent
            // key matches no other record never show up.
            var rootNodes = nodes.Where(n => n.Parentkey == "0");
            foreach (var item in rootNodes)
            {
                var treeNode = new TreeNode(item.Name)
                {
                    Tag = item
                };
                treeNode.Checked = item.Checked;
                if (item.Checked)
                {
                    // Red marks a category that was already saved as ticked when the form opened.
                    treeNode.ForeColor = System.Drawing.Color.Red;
                }
                // The full subtree is built before the root is added to the view, so every level
                // exists in memory from the start.
                AddChildNodes(nodes, treeNode, item.Keys);
                treeView.Nodes.Add(treeNode);
            }
        }
        /// <summary>
        /// 递归加载子节点
        /// </summary>
        /// <param name="nodeDict"></param>
        /// <param name="parentNode"></param>
        /// <param name="parentId"></param>
        private void AddChildNodes(List<FilterSort> nodeDict, TreeNode parentNode, string parentId)
        {
            // Each call scans the whole list for direct children and recurses into each one,
            // giving a depth-first build in list order.
            var childNodes = nodeDict.Where(n => n.Parentkey == parentId).ToList();
            foreach (var childNode in childNodes)
            {
                var treeNode = new TreeNode(childNode.Name)
                {
                    Tag = childNode,
                    Checked = childNode.Checked
                };
                if (childNode.Checked)
                {
                    treeNode.ForeColor = System.Drawing.Color.Red;
                }
                parentNode.Nodes.Add(treeNode);

                AddChildNodes(nodeDict, treeNode, childNode.Keys);
            }
        }
        /// <summary>
        /// 获取本地选中项
        /// </summary>
        /// <returns></returns>
        public List<string> GetSortList()
        {
            // Starts empty, so an empty list comes back whenever the file name is blank.
            List<string> keyList = new List<string>();
            string fileName = GetFileName();
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                // With _userId 5 the file is "5_FilterSort.xml", since GetFileName gives the enum
                // member's name; the helper's result may be null, which Init checks.
                keyList = LocalSettingHelper<List<string>>.GetSettingData(_userId + "_" + fileName + ".xml");
            }
            return keyList;
        }
        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <returns></returns>
        private string GetFileName()
        {
            // Casting to int and back through Enum.GetName yields the member name, which is the
            // fixed part of the settings file name.
            int type = (int)AliFilterEnum.FilterSort;
            return Enum.GetName(typeof(AliFilterEnum), type);
        }
        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_fx_Click(object sender, EventArgs e)
        {
            // Each node must be flipped from its own state; with cascading on, flipping a parent
            // would overwrite its descendants before the recursion reached and flipped them.
            noCascade = true;
            SelectFanXuanNodes(treeView1.Nodes);
            noCascade = false;
        }
        /// <summary>
        /// 选择更改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Ticking a node without children tries to load them from _list and expands it.
            if (e.Node.Checked && e.Node.Nodes.Count == 0)
            {
                LoadChildNodes(e.Node);
                e.Node.Expand();
            }
            // Assigning Checked to each child raises AfterCheck for that child too, so the cascade
            // repeats at every level below.
            if (!noCascade)
                setChildNodeCheckedState(e.Node, e.Node.Checked);
        }
        /// <summary>
        /// 展开加载
        /// </summary>
        /// <param name="parentNode"></param>
        private void LoadChildNodes(TreeNode parentNode)
        {
            // Nodes whose Tag is not a FilterSort are left untouched.
            var parent = (FilterSort)parentNode.Tag;
            if (parent != null && _list != null)
            {
                // Children are the records whose Parentkey equals this node's key.
                var childs = _list.Where(e => e.Parentkey == parent.Keys).ToList();
                if (childs != null)
                {
                    foreach (var item in childs)
                    {
                        var childTreeNode = new TreeNode(item.Name)
                        {
                            Tag = item
                        };
                        childTreeNode.Checked = item.Checked;
                        if (item.Checked)
                        {
                            childTreeNode.ForeColor = System.Drawing.Color.Red;
                        }
                        // Appends without checking for existing children, so every caller first
                        // checks that Nodes.Count is zero to avoid duplicates.
                        parentNode.Nodes.Add(childTreeNode);
                    }
                }
            }
        }
        /// <summary>
        /// 选中子节点
        /// </summary>
        /// <param name="currNode"></param>
        /// <param name="state"></param>
        private void setChildNodeCheckedState(TreeNode currNode, bool state)
        {
            // Depth-first: every descendant, at any depth, ends with the given state.
            TreeNodeCollection nodes = currNode.Nodes;
            if (nodes.Count > 0)
            {
                foreach (TreeNode tn in nodes)
                {
                    tn.Checked = state;
                    setChildNodeCheckedState(tn, state);
                }
            }
        }
        /// <summary>
        /// 展开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Loads children only when the node has none, guarding against adding the same
            // children twice.
            if (e.Node.Nodes.Count == 0)
            {
                LoadChildNodes(e.Node);
            }
        }
        /// <summary>
        /// 展开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting a node that has no children tries to load them and expands it, the same
            // steps as ticking a leaf.
            if (e.Node.Nodes.Count == 0)
            {
                LoadChildNodes(e.Node);
                e.Node.Expand();
            }
        }
        /// <summary>
        /// 全选-反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_filtertitle_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
        {
            // e.Value is the checkbox's new state, applied to every node of the tree.
            SelectAllNodes(treeView1.Nodes, e.Value);
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="chkState"></param>
        private void SelectAllNodes(TreeNodeCollection nodes, bool chkState)
        {
            // Runs with cascading on; the cascade gives children the value the recursion then
            // assigns again, so every node ends at chkState.
            foreach (TreeNode node in nodes)
            {
                node.Checked = chkState;

                if (node.Nodes.Count > 0)
                {
                    SelectAllNodes(node.Nodes, chkState); 
                }
            }
        }
        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="nodes"></param>
        private void SelectFanXuanNodes(TreeNodeCollection nodes)
        {
            // Pre-order flip of every node; correct results depend on the caller setting noCascade
            // first.
            foreach (TreeNode node in nodes)
            {
                node.Checked = !node.Checked;

                if (node.Nodes.Count > 0)
                {
                    SelectFanXuanNodes(node.Nodes);
                }
            }
        }
        /// <summary>
        /// 取消选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Unticks every node; the select-all checkbox itself is not changed here.
            SelectAllNodes(treeView1.Nodes, false);
        }
        /// <summary>
        /// 折叠/展开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_colspan_Click(object sender, EventArgs e)
        {
            // Toggles between collapsing and expanding the whole tree on alternate clicks.
            if (CollapseAll)
            {
                treeView1.CollapseAll();
            }
            else
            {
                treeView1.ExpandAll();
            }
            CollapseAll = !CollapseAll;
        }
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_search_Click(object sender, EventArgs e)
        {
            // A blank key does nothing, so the colours from an earlier search stay.
            if (!string.IsNullOrWhiteSpace(txt_key.Text))
            {
                string serachName = txt_key.Text;
                searchtreeNodes = new List<TreeNode>();
                foreach (TreeNode node in treeView1.Nodes)
                {
                    // Walks every root's subtree, resetting each node to black, which also clears
                    // the red saved-state colour, and collects nodes whose text contains the key.
                    SearchLayernew(node, serachName);
                }
                if (searchtreeNodes.Count > 0)
                {
                    Dictionary<TreeNode, double> keyValuePairs = new Dictionary<TreeNode, double>();
                    if (searchtreeNodes.Count > 0)
                    {
                        foreach (var item in searchtreeNodes)
                        {
                            double similarity = 0;
                            // A node Name equal to the key scores 1; otherwise the score is the
                            // character cosine similarity of its Text and the key.
                            if (item.Name == serachName)
                            {
                                similarity = 1;
                            }
                            else
                            {
                                similarity = SimilarityCos(item.Text, serachName);
                            }
                            keyValuePairs[item] = similarity;
                        }
                        // Orders by score from highest down; LINQ ordering is stable, so equal
                        // scores keep the tree's pre-order.
                        searchtreeNodes = keyValuePairs.OrderByDescending(x => x.Value).Select(x => x.Key).ToList();
                    }
                }
                // Every match is expanded up to its root and coloured blue; only the best match's
                // parent gets selected, and a root-level best match selects nothing.
                for (int i = 0; i < searchtreeNodes.Count; i++)
                {
                    TreeNode item = searchtreeNodes[i];
                    ExpandNode(item);
                    if (i == 0 && item.Parent != null) { treeView1.SelectedNode = item.Parent; }
                    treeView1.Focus();
                    item.ForeColor = System.Drawing.Color.Blue;
                }
            }
        }
        private void SearchLayernew(TreeNode node, string name)
        {
            node.ForeColor = System.Drawing.Color.Black;
            // Contains already covers equality; the match is an ordinal, case-sensitive substring
            // test.
            if (string.Equals(node.Text, name) || node.Text.Contains(name))
            {
                searchtreeNodes.Add(node);
            }
            if (node.Nodes.Count != 0)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    SearchLayernew(node.Nodes[i], name);
                }
            }
        }
        /// <summary>
        /// 余弦相似度计算关键词是否相同
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        private double SimilarityCos(string str1, string str2)
        {
            // Trimmed strings that are empty score 0, which also keeps the division below away
            // from zero.
            str1 = str1.Trim();
            str2 = str2.Trim();

            if (string.IsNullOrEmpty(str1) || string.IsNullOrEmpty(str2))
            {
                return 0.0;
            }
            List<string> str1Participle = this.SimpParticiple(str1);
            List<string> str2Participle = this.SimpParticiple(str2);
            // The distinct characters of both strings form the vector dimensions.
            IEnumerable<string> wordFrequencyVector = str1Participle.Union(str2Participle); // 并集
            List<int> _str1OccurenceFrequency = new List<int>();// 词项在 _str1 中的次数
            List<int> _str2OccurenceFrequency = new List<int>();// 词项在 _str2 中的次数
            foreach (var item in wordFrequencyVector)
            {
                // For "abca" against "ab" the dimensions a, b, c give vectors [2,1,1] and [1,1,0].
                _str1OccurenceFrequency.Add(str1Participle.Count(o => o == item));
                _str2OccurenceFrequency.Add(str2Participle.Count(o => o == item));
            }
            double m = 0; //分子
            double x = 0; //分母
            double y = 0; //分母
            for (int i = 0; i < _str1OccurenceFrequency.Count(); i++)
            {
                // For that example m is 2+1+0 = 3, x is 4+1+1 = 6 and y is 1+1+0 = 2.
                m = m + (_str1OccurenceFrequency[i] * _str2OccurenceFrequency[i]);
                x = x + Math.Pow(_str1OccurenceFrequency[i], 2);
                y = y + Math.Pow(_str2OccurenceFrequency[i], 2);
            }
            // The example gives 3 / (√6·√2) = 3/√12 ≈ 0.866; counts are never negative, so results
            // lie between 0 and 1.
            return m / (Math.Sqrt(x) * Math.Sqrt(y));
        }

        /// <summary>
        /// 中文分词
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private List<string> SimpParticiple(string str)
        {
            // Each UTF-16 char becomes its own token, so repeated characters count more than once.
            List<string> list = new List<string>();
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                list.Add(c.ToString());
            }
            return list;
        }
        /// <summary>
        /// 展开选中树
        /// </summary>
        /// <param name="node"></param>
        private void ExpandNode(TreeNode node)
        {
            // Expands the node and then every ancestor up to the root, so a deep match becomes
            // visible; each expand also raises AfterExpand.
            if (node.Parent != null)
            {
                node.Expand();
                ExpandNode(node.Parent);
            }
            else
            {
                node.Expand();
            }
        }
        /// <summary>
        /// 导入文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_import_Click(object sender, EventArgs e)
        {
            // The outer catch only logs, while read and parse failures inside are shown to the
            // user in a message box.
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    // Filter index 1 is the .dat type written by export.
                    openFileDialog.Filter = "DAT files (*.dat)|*.dat|All files (*.*)|*.*";

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = openFileDialog.FileName;

                        try
                        {
                            // Read as UTF-8, matching File.WriteAllText's default encoding used by
                            // export.
                            string jsonString = System.IO.File.ReadAllText(filePath, System.Text.Encoding.UTF8);
                            // An empty or whitespace file skips ticking but still reaches the
                            // success message below.
                            if (!string.IsNullOrWhiteSpace(jsonString))
                            {
                                var exportSort = JsonConvert.DeserializeObject<FilterSortExport>(jsonString);
                                if (exportSort != null)
                                {
                                    // Replaces earlier imported keys; Top, Root and Child are
                                    // merged, so a key matches at any depth regardless of the
                                    // group it came from.
                                    importSorts = new List<string>();
                                    if (exportSort.Top != null && exportSort.Top.Count > 0)
                                    {
                                        importSorts.AddRange(exportSort.Top);
                                    }
                                    if (exportSort.Root != null && exportSort.Root.Count > 0)
                                    {
                                        importSorts.AddRange(exportSort.Root);
                                    }
                                    if (exportSort.Child != null && exportSort.Child.Count > 0)
                                    {
                                        importSorts.AddRange(exportSort.Child);
                                    }
                                    if (importSorts.Count > 0)
                                    {
                                        // Export also lists every ancestor of a ticked node, so
                                        // with cascading on, ticking those ancestors would tick
                                        // all their descendants, far more than were exported.
                                        noCascade = true;
                                        SelectedNodes(treeView1.Nodes);
                                        noCascade = false;
                                    }
                                }
                            }
                            MessageBox.Show("文件导入成功！");
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show($"导入失败: {ex.Message}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError("导入类目文件出错:" + ex.Message, ex);
            }
        }
        /// <summary>
        /// 选中节点递归
        /// </summary>
        /// <param name="nodes"></param>
        private void SelectedNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (importSorts != null)
                {
                    // Only ticks nodes; nodes already ticked stay ticked even when the file does
                    // not list them.
                    var sort = (FilterSort)node.Tag;
                    if (sort != null && !string.IsNullOrWhiteSpace(importSorts.Where(e => e == sort.Keys).FirstOrDefault()))
                    {
                        node.Checked = true;
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    SelectedNodes(node.Nodes);
                }
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_export_Click(object sender, EventArgs e)
        {
            try
            {
                // The three lists must exist first because GetParentKeys adds to them without null
                // checks.
                FilterSortExport filterSort = new FilterSortExport();
                filterSort.Top = new List<string>();
                filterSort.Root = new List<string>();
                filterSort.Child = new List<string>();
                // Fills and returns the same object; with nothing ticked, three empty lists are
                // exported.
                var exportSorts = GetSelectSort(treeView1.Nodes, filterSort);
                string fileName = "自定义过滤类目";
                string fileType = "DAT files (*.dat)|*.dat|All files (*.*)|*.*";
                // Serialized as a JSON object with Top, Root and Child arrays, the shape import
                // reads back.
                this.ExportTemplate(fileName, fileType, JsonConvert.SerializeObject(exportSorts));
            }
            catch (Exception ex)
            {
                logger.LogError("导出选中类目出错:" + ex.Message, ex);
            }
        }
        /// <summary>
        /// 选中的节点导出
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="filterSort"></param>
        /// <returns></returns>
        private FilterSortExport GetSelectSort(TreeNodeCollection nodes, FilterSortExport filterSort)
        {
            // Collects ticked nodes from each root's subtree in pre-order.
            List<TreeNode> checkedNodes = new List<TreeNode>();
            for (int i = 0; i < nodes.Count; i++)
            {
                var item = nodes[i];
                var checkedInBranch = GetCheckedNodes(item);
                if (checkedInBranch != null && checkedInBranch.Count > 0)
                {
                    checkedNodes.AddRange(checkedInBranch);
                }
            }
            if (checkedNodes.Count > 0)
            {
                foreach (var item in checkedNodes)
                {
                    // A ticked level-2 node K2 under K1 under root K0 adds K2 to Child, K1 to Root
                    // and K0 to Top.
                    GetParentKeys(item, ref filterSort);
                }
                if (filterSort != null)
                {
                    if (filterSort.Top != null && filterSort.Top.Count > 0)
                    {
                        // Distinct removes repeats, since a shared ancestor is added once per
                        // ticked descendant and a ticked ancestor is also added for itself.
                        filterSort.Top = filterSort.Top.Distinct().ToList();
                    }
                    if (filterSort.Root != null && filterSort.Root.Count > 0)
                    {
                        filterSort.Root = filterSort.Root.Distinct().ToList();
                    }
                    if (filterSort.Child != null && filterSort.Child.Count > 0)
                    {
                        filterSort.Child = filterSort.Child.Distinct().ToList();
                    }
                }
            }
            return filterSort;
        }
        // 递归遍历树节点的辅助方法
        public static List<TreeNode> GetCheckedNodes(TreeNode startNode)
        {
            // Fills a fresh list through the recursive overload and returns it.
            var checkedNodes = new List<TreeNode>();
            // 递归遍历子树
            GetCheckedNodes(startNode, checkedNodes);
            return checkedNodes;
        }
        /// <summary>
        /// 选中节点keys
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<string> GetCheckedNodes(TreeNodeCollection nodes, List<string> list)
        {
            // Collects keys of every ticked node at any depth, parents before children, into the
            // caller's list and returns that same list.
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    var sort = (FilterSort)node.Tag;
                    if (sort != null)
                    {
                        list.Add(sort.Keys);
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    GetCheckedNodes(node.Nodes, list);
                }
            }
            return list;
        }
        /// <summary>
        /// 遍历选中节点
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="checkedNodes"></param>
        private static void GetCheckedNodes(TreeNode currentNode, List<TreeNode> checkedNodes)
        {
            // 如果当前节点被选中，则添加到列表中
            if (currentNode.Checked)
            {
                // A ticked node is added before its descendants, and descendants are visited
                // whether or not it is ticked.
                checkedNodes.Add(currentNode);
            }

            // 递归遍历所有子节点
            foreach (TreeNode childNode in currentNode.Nodes)
            {
                GetCheckedNodes(childNode, checkedNodes);
            }
        }
        /// <summary>
        /// 获取选中节点的所有父级keys
        /// </summary>
        /// <param name="node"></param>
        /// <param name="filterSort"></param>
        private void GetParentKeys(TreeNode node, ref FilterSortExport filterSort)
        {
            // A node whose Tag is not a FilterSort is neither recorded nor climbed past.
            var sort = (FilterSort)node.Tag;
            if (sort != null)
            {
                // Levels 0 and 1 go to Top and Root, levels 2 and 3 to Child; deeper nodes are not
                // recorded, yet the climb still records their ancestors.
                switch (node.Level)
                {
                    case 0:
                        filterSort.Top.Add(sort.Keys);
                        break;
                    case 1:
                        filterSort.Root.Add(sort.Keys);
                        break;
                    case 2:
                    case 3:
                        filterSort.Child.Add(sort.Keys);
                        break;
                    default:
                        break;
                }
                if (node.Parent != null)
                {
                    GetParentKeys(node.Parent, ref filterSort);
                }
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileType"></param>
        /// <param name="exportData"></param>
        private void ExportTemplate(string fileName, string fileType, string exportData)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = "导出设置黑名单类目";
                saveFileDialog.FileName = fileName;
                saveFileDialog.Filter = fileType;
                // FilterIndex counts from 1, so the .dat filter is preselected.
                saveFileDialog.FilterIndex = 1;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog.FileName;
                    try
                    {
                        // Overwrites any existing file at the chosen path.
                        System.IO.File.WriteAllText(filePath, exportData);
                        MessageBox.Show("文件已成功导出到：" + filePath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"导出失败: {ex.Message}");
                    }
                }
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is filled in place and returned as checkNodes.
                List<string> list = new List<string>();
                var checkNodes = this.GetCheckedNodes(treeView1.Nodes, list);
                // With no ticked node nothing is written and the form stays open.
                if (checkNodes.Count > 0)
                {
                    string fileName = GetFileName();
                    // Same file name as GetSortList, so the next Init ticks these keys again.
                    LocalSettingHelper<List<string>>.SaveSettingData(_userId + "_" + fileName + ".xml", checkNodes);
                    AntdUI.Message.success(this.FindForm(), "保存成功", this.Font);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                logger.LogError("保存选中类目出错:" + ex.Message, ex);
            }
        }
    }
}
