/*
 * Lets a user edit a filter-word list, one word per line, and saves it as an XML setting file
 * through LocalSettingHelper. Init must run before the form is shown: it stores the type and page
 * type, then GetWordList loads any saved words into the text box. GetFileName builds the file name
 * from the AliFilterEnum name of the type plus a page-type suffix, and both loading and saving use
 * it.
 */
using ToolBox.Common;
using ToolBox.Common.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace ToolBox.Host.View.AliFenXiaoView
{
    public partial class SetFitlerWordForm : Form
    {
        private int _shopId;
        private int _type;
        private int _pageType;
        public SetFitlerWordForm()
        {
            InitializeComponent();
            MaximizeBox = true;
        }

        public void Init(int shopId, int type,int pageType)
        {
            _shopId = shopId;
            _type = type;
            _pageType = pageType;
            GetWordList();
        }
        /// <summary> ///保存
        /// </summary>
        private void startBtn_Click(object sender, EventArgs e)
        {
            
            string fileName = GetFileName();
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                List<string> words = null;
                if (!string.IsNullOrWhiteSpace(this.txtUrls.Text))
                {
                    // Single quotes are removed and every line break becomes a comma, so "a\r\nb"
                    // gives ["a","b"]; a comma typed inside a line also splits a word, and blank
                    // lines become empty entries.
                    words = this.txtUrls.Text.Replace("'", "").Replace("\r\n", ",").Replace("\n", ",").Split(',').ToList();
                }

                // An empty or whitespace-only box saves an empty list, which replaces any earlier
                // words.
                if (words == null)
                {
                    words = new List<string>();
                }

                LocalSettingHelper<List<string>>.SaveSettingData($"{fileName}.xml", words);
                AntdUI.Message.success(FindForm(), "保存成功", Font);
            }
            // The form closes whether or not a file name was produced.
            this.Close();
        }
        /// <summary>
        /// 获取过滤词列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetWordList()
        {
            List<string> words = new List<string>();
            string fileName = GetFileName();
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                var list = LocalSettingHelper<List<string>>.GetSettingData($"{fileName}.xml");
                if (list != null && list.Count > 0)
                {
                    // Saved words are joined back with CRLF so that each one shows on its own
                    // line.
                    this.txtUrls.Text = string.Join("\r\n", list);
                    txtUrls.SelectionStart = this.txtUrls.Text.Length;
                    words = list;
                }
            }
            return words;
        }
        
        private string GetFileName()
        {
            string fileName=Enum.GetName(typeof(AliFilterEnum), _type).ToString();
            // Page type 1 or 5 adds a suffix; any other value uses the bare enum name.
            if (_pageType == 1)
            {
                fileName += "_代发分析";
            }
            else if(_pageType == 5)
            {
                fileName += "_店铺商品分析";
            }
            return fileName;
        }

    }
}
