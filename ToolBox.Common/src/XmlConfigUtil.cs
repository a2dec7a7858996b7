/*
 * Wraps one XML file loaded into memory at construction and reads or writes values addressed by
 * dotted names such as a.b. Reads turn the name into an XPath search anywhere in the document,
 * while SaveXmlConfig walks the same names down from the root element, creates missing elements
 * and writes the whole file back. Each instance keeps its own copy, so a value saved by one
 * instance is not seen by another built earlier.
 */
using System.Xml;

namespace ToolBox.Common
{
	public class XmlConfigUtil
	{
		/// <summary>
		/// Static, so one lock covers every instance, but it guards only the file write, not edits
		/// to doc.
		/// </summary>
		private static readonly object objectlock = new object();

		private XmlDocument doc;
		// 读取XML配置文件
		private string fileName;

		public XmlConfigUtil(string fileName)
		{
			this.doc = new XmlDocument();
			this.doc.Load(fileName);
			this.fileName = fileName;
		}

		public XmlNode GetSeletedNode(string name)
		{
			if (name == null)
			{
				return null;
			}
			// "a.b" becomes "//a/b", finding the first b under an a anywhere in the document; a
			// name already starting with // keeps that prefix.
			string temp = name.Replace(".", "/");
			if (!name.StartsWith("//"))
			{
				temp = "//" + temp;
			}
			return this.doc.DocumentElement.SelectSingleNode(temp);
		}

		public XmlNode GetSelectedNode(XmlNode nodeName, string childNodeName)
		{
			XmlNode retNode = null;
			if (nodeName == null)
			{
				return null;
			}
			else
			{
				try
				{
					retNode = nodeName.SelectSingleNode(childNodeName);
				}
				catch
				{
					retNode = null;
				}
			}
			return retNode;
		}

		/// <summary>
		/// 获取指定路径下的值
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public string GetXmlConfig(string name)
		{
			XmlNode node = GetSeletedNode(name);
			if (node == null)
			{
				return null;
			}
			return node.InnerText;
		}

		/// <summary>
		/// 获取同级分类的值
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public string[] GetXmlConfigs(string name)
		{
			XmlNode node = GetSeletedNode(name);
			if (node == null)
			{
				return null;
			}
			// Child nodes include text nodes, so a leaf such as <a>x</a> yields ["x"], while an
			// empty element returns null.
			if (node.HasChildNodes)
			{
				string[] values = new string[node.ChildNodes.Count];
				for (int i = 0; i < node.ChildNodes.Count; i++)
				{
					values[i] = node.ChildNodes[i].InnerText;
				}
				return values;
			}
			return null;
		}

		/// <summary>
		/// 读取配置并添加
		/// </summary>
		/// <param name="name"></param>
		/// <param name="values"></param>
		public void SaveXmlConfig(string name, string values)
		{
			// Walks down from the root element instead of searching anywhere, so GetXmlConfig can
			// read a different node than the one written; a null name gives no steps and replaces
			// the root's own text.
			XmlNode node = this.doc.DocumentElement;
			string[] nodes = this.ParseXmlConfig(name);
			for (int i = 0; i < nodes.Length; i++)
			{
				if (node.SelectSingleNode(nodes[i]) == null)
				{
					node.AppendChild(this.doc.CreateElement(nodes[i]));
				}
				node = node.SelectSingleNode(nodes[i]);
			}
			node.InnerText = values;

			lock (objectlock)
			{
				this.doc.Save(this.fileName);
			}
		}

		public string GetNodeAttribute(string nodeName, string attrName)
		{
			XmlNode node = this.GetSeletedNode(nodeName);
			if (node == null)
				return null;
			try
			{
				// A missing attribute gives a null reference that the catch turns into null.
				return node.Attributes[attrName].InnerText;
			}
			catch
			{
				return null;
			}
		}

		public string GetNodeAttribute(XmlNode nodeName, string attrName)
		{
			if (nodeName == null)
				return null;
			try
			{
				return nodeName.Attributes[attrName].InnerText;
			}
			catch
			{
				return null;
			}
		}

		public string GetNodeAttribute(XmlNode nodeName, string childNodeName, string attrName)
		{
			if (nodeName == null)
			{
				return null;
			}
			XmlNode node = this.GetSelectedNode(nodeName, childNodeName);
			try
			{
				return node.Attributes[attrName].InnerText;
			}
			catch
			{
				return null;
			}
		}

		public XmlNode[] GetSelectedNodes(string nodeName)
		{
			XmlNode[] retNodes = null;
			XmlNode node = this.GetSeletedNode(nodeName);
			if (node != null)
			{
				if (node.HasChildNodes)
				{
					retNodes = new XmlNode[node.ChildNodes.Count];
					for (int i = 0; i < node.ChildNodes.Count; i++)
					{
						retNodes[i] = node.ChildNodes[i];
					}
				}
			}
			return retNodes;
		}

		/// <summary>
		/// 解析路径
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private string[] ParseXmlConfig(string name)
		{
			if (name == null)
			{
				return new string[0];
			}
			return name.Split('.');
		}
	}
}
