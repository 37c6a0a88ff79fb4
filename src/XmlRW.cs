using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace G60
{
    /// <summary>
    /// 配置目录的 XML 读写：Texts.xml（文本）、Keys.xml（按键）、Commands.xml（命令）。
    /// 列表和数量是最近一次 Read 调用的结果。
    /// </summary>
    public class XmlRW
    {
        private const string TextsFile = "Texts.xml";
        private const string KeysFile = "Keys.xml";
        private const string CommandsFile = "Commands.xml";

        public int TextsNum = 0;
        public List<string> liTextName = new List<string>();
        /// <summary>
        /// TraversalTexts 的结果：名称已存在
        /// </summary>
        public bool isSameText = false;

        public List<string> liKeyName = new List<string>();
        public List<int> liKeyData = new List<int>();
        public List<string> liInitKeyName = new List<string>();
        public List<int> liInitKeyData = new List<int>();

        public int CommandsNum = 0;
        public List<string> liCommandText = new List<string>();

        #region 文件
        /// <summary>
        /// 读取文件，文件不存在时为空表（根元素名为文件名，如 Texts）
        /// </summary>
        private XmlDocument LoadXml(string dir, string file)
        {
            XmlDocument doc = new XmlDocument();
            string path = Path.Combine(dir, file);
            if (File.Exists(path))
            {
                doc.Load(path);
            }
            else
            {
                doc.AppendChild(doc.CreateElement(Path.GetFileNameWithoutExtension(file)));
            }
            return doc;
        }

        private void SaveXml(XmlDocument doc, string dir, string file)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // 换行写成实体，文本读回时不变
            settings.NewLineHandling = NewLineHandling.Entitize;
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(dir, file), settings))
            {
                doc.Save(writer);
            }
        }

        private XmlNodeList Items(XmlDocument doc, string item)
        {
            return doc.DocumentElement.SelectNodes(item);
        }

        /// <summary>
        /// 名称为 name 的项，没有时为 null
        /// </summary>
        private XmlElement FindItem(XmlDocument doc, string item, string name)
        {
            foreach (XmlElement element in Items(doc, item))
            {
                if (element.GetAttribute("Name") == name)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// 各项的名称读入 names，返回项数
        /// </summary>
        private int ReadNames(string dir, string file, string item, List<string> names)
        {
            names.Clear();
            foreach (XmlElement element in Items(LoadXml(dir, file), item))
            {
                names.Add(element.GetAttribute("Name"));
            }
            return names.Count;
        }
        #endregion

        #region 文本 Texts.xml
        public int ReadTexts(string dir)
        {
            TextsNum = ReadNames(dir, TextsFile, "Text", liTextName);
            return TextsNum;
        }

        public string SelectText(string dir, string name)
        {
            XmlElement element = FindItem(LoadXml(dir, TextsFile), "Text", name);
            return element == null ? string.Empty : element.InnerText;
        }

        public void TraversalTexts(string dir, string name)
        {
            isSameText = FindItem(LoadXml(dir, TextsFile), "Text", name) != null;
        }

        /// <summary>
        /// 在末尾添加文本
        /// </summary>
        public void WriteText(string dir, string name, string text)
        {
            XmlDocument doc = LoadXml(dir, TextsFile);
            XmlElement element = doc.CreateElement("Text");
            element.SetAttribute("Name", name);
            element.InnerText = text;
            doc.DocumentElement.AppendChild(element);
            SaveXml(doc, dir, TextsFile);
        }

        /// <summary>
        /// 修改文本内容
        /// </summary>
        public void EditText(string dir, string name, string text)
        {
            XmlDocument doc = LoadXml(dir, TextsFile);
            FindItem(doc, "Text", name).InnerText = text;
            SaveXml(doc, dir, TextsFile);
        }

        public void DeleteText(string dir, string name)
        {
            DeleteItem(dir, TextsFile, "Text", name);
        }
        #endregion

        #region 按键 Keys.xml
        public void ReadKeys(string dir)
        {
            liKeyName.Clear();
            liKeyData.Clear();
            liInitKeyName.Clear();
            liInitKeyData.Clear();
            foreach (XmlElement element in Items(LoadXml(dir, KeysFile), "Key"))
            {
                liKeyName.Add(element.GetAttribute("Name"));
                liKeyData.Add(int.Parse(element.GetAttribute("Data")));
                liInitKeyName.Add(element.GetAttribute("InitName"));
                liInitKeyData.Add(int.Parse(element.GetAttribute("InitData")));
            }
        }

        /// <summary>
        /// 写入各按键的名称和值，初始值不变
        /// </summary>
        public void WriteKeys(string dir, string[] names, int[] data)
        {
            XmlDocument doc = LoadXml(dir, KeysFile);
            XmlNodeList keys = Items(doc, "Key");
            for (int i = 0; i < keys.Count; i++)
            {
                ((XmlElement)keys[i]).SetAttribute("Name", names[i]);
                ((XmlElement)keys[i]).SetAttribute("Data", data[i].ToString());
            }
            SaveXml(doc, dir, KeysFile);
        }
        #endregion

        #region 命令 Commands.xml
        public void ReadCommands(string dir)
        {
            CommandsNum = ReadNames(dir, CommandsFile, "Command", liCommandText);
        }

        public void DeleteCommand(string dir, string name)
        {
            DeleteItem(dir, CommandsFile, "Command", name);
        }

        public void DeleCommXMl(string name, string dir)
        {
            DeleteCommand(dir, name);
        }

        /// <summary>
        /// 重新编号：名称为 name 的命令取值 nBase + i（i 为文本序号），n 数改过的命令；
        /// 没有该命令（已删除的文本或没有命令的文本）时文件不变
        /// </summary>
        public void modifyCmdData(int i, string name, string dir, int nBase, ref int n)
        {
            XmlDocument doc = LoadXml(dir, CommandsFile);
            XmlElement element = FindItem(doc, "Command", name);
            if (element != null)
            {
                element.SetAttribute("Data", (nBase + i).ToString());
                n++;
                SaveXml(doc, dir, CommandsFile);
            }
        }
        #endregion

        /// <summary>
        /// 删除名称为 name 的项；没有时文件不变
        /// </summary>
        private void DeleteItem(string dir, string file, string item, string name)
        {
            XmlDocument doc = LoadXml(dir, file);
            XmlElement element = FindItem(doc, item, name);
            if (element != null)
            {
                doc.DocumentElement.RemoveChild(element);
                SaveXml(doc, dir, file);
            }
        }
    }
}
