/*
 * Translates Windows Forms text from XML files at Lang/<language>.xml, relative to the current
 * directory, and keeps the chosen language in the first attribute of the root of Lang/readme.xml.
 * Each reader loads a file and picks the root children whose element name and Name attribute both
 * equal a section name. It turns their child elements' name and text attributes into a Hashtable.
 * LoadLanguage for a form builds a control table and a header table from the section named after
 * the form. It then walks the controls, recursing into containers and setting tool strip item text
 * and grid column headers. The ControlModuleClass overload reads fixed sections and hands the
 * tables to the module's Langrefresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Data.OleDb;
using MiviVia.ControlModule.Module;

namespace MiviVia.Lang
{
    internal class MultiLanguage
    {
        public static string DefaultLanguage = "Chinese";

        /// <summary>
        /// 获得默认语系
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultLanguage( )
        {
            // This local hides the static field of the same name, which the method leaves
            // unchanged. The result is whichever attribute comes first on the readme.xml root, or
            // an empty string when the file is absent.
            string DefaultLanguage = "ChineseSimplified";
            XDocument xdMyXmlDoc = new XDocument();
            string strMyXmlDoc = @"Lang/readme.xml";

            // Relative to the current directory, like every other language file read here.
            if (!System.IO.File.Exists(strMyXmlDoc))
            {
                DefaultLanguage = string.Empty;
                return DefaultLanguage;
            }

            xdMyXmlDoc = XDocument.Load(strMyXmlDoc);
            XElement xeRoot = xdMyXmlDoc.Root;

            // If the root has no attributes, FirstAttribute is null and this line throws to the
            // caller.
            DefaultLanguage = xeRoot.FirstAttribute.Value;
            return DefaultLanguage;

        }

        /// <summary>
        /// 设置默认语系
        /// </summary>
        /// <param name="lang"></param>
        public static void SetDefaultLanguage(string lang)
        {
            // Overwrites the same first root attribute that GetDefaultLanguage reads and saves the
            // file in place. There is no existence check here, so a missing readme.xml makes
            // XDocument.Load throw to the caller.
            DataSet ds = new DataSet();
            XDocument xdMyXmlDoc = new XDocument();
            xdMyXmlDoc = XDocument.Load(@"Lang/readme.xml");
            XElement xeRoot = xdMyXmlDoc.Root;
            xeRoot.FirstAttribute.Value = lang;

            xdMyXmlDoc.Save(@"Lang/readme.xml");

        }

        /// <summary>
        /// 加载窗体MultiLanguage资源方法
        /// </summary>
        /// <param name="form">要翻译的窗体</param>
        /// <param name="language">语系</param>
        public static bool LoadLanguage(Form form, string language)
        {
            // False means nothing was translated for these inputs: a null or disposed form, no
            // language, or a control table that could not be read.
            if (form == null || form.IsDisposed)
                return false;
            if (string.IsNullOrEmpty(language))
                return false;
            // Both tables come from the section named after form.Name. Its Controls children
            // supply control and title text, and its Header children supply grid column headers.
            Hashtable hashControlText = ReadXMLText(form.Name, language);//读取主窗体控件资源

            Hashtable hashHeaderText = ReadXMLHeaderText(form.Name, language);//读取DataGridView控件资源
            // Only the control table is required. The header table is passed on as it is, even
            // when null.
            if (hashControlText == null)
            {
                return false;
            }

            // Only the form's direct children are visited here. Nested controls are reached
            // through GetSetSubControls, and tool strip items through GetSettoolControls.
            Control.ControlCollection controls = form.Controls;
            /*****循环遍历控件*****/
            try
            {
                //遍历所有控件直到控件中包含其他控件
                foreach (Control control in controls)
                {
                    // Types are compared exactly with GetType, so a class derived from one of
                    // these gets no recursion. After the type dispatch, every direct child whose
                    // Name has an entry also gets its own Text set.
                    if (control.GetType() == typeof(ToolStrip))
                    {
                        ToolStrip too = (System.Windows.Forms.ToolStrip)control;
                        GetSettoolControls(too.Items, hashControlText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(Panel))
                    {
                        GetSetSubControls(control.Controls, hashControlText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(TabControl))
                    {
                        GetSetSubControls(control.Controls, hashControlText, hashHeaderText);

                    }
                    else if (control.GetType() == typeof(TabPage))
                    {
                        GetSetSubControls(control.Controls, hashControlText, hashHeaderText);

                    }

                    else if (control.GetType() == typeof(DataGridView))
                    {
                        GetSetHeaderCell((DataGridView)control, hashHeaderText);
                    }
                    //在Hashtable中查找指定控件名相匹配的资源
                    if (hashControlText.Contains(control.Name))
                    {
                        //将指定控件上的文本设置为找到的资源
                        control.Text = (string)hashControlText[control.Name];
                    }
                }
                //将窗口标题设置为指定资源
                if (hashControlText.Contains(form.Name))
                {
                    // The window title uses the entry keyed by the form's own Name, looked up in
                    // the same Controls table.
                    form.Text = (string)hashControlText[form.Name];
                }
            }
            catch (Exception ex)
            {
                // The helpers rethrow their failures as Exception, and these end here with false.
                // Any text assigned before the failure stays changed.
                string exins = ex.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 将XMl转为hashtable键值对
        /// </summary>
        /// <param name="Moudle"></param>
        /// <param name="root"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public static Hashtable LoadXMLHashTable(string Moudle, string root, string language)
        {
            // Moudle selects the section, and root names the child elements read from it. For
            // example, Moudle "Messages" with root "Message" reads the <Message name text> entries
            // under <Messages Name="Messages">. Null means no language, a missing file or a read
            // failure.
            if (string.IsNullOrEmpty(language))
                return null;

            Hashtable hashControlText = new Hashtable();

            try
            {
                hashControlText = ReadSingleXMLText(Moudle, root, language);
            }
            catch (Exception)
            {
                return null;
            }
            return hashControlText;
        }

        /// <summary>
        /// 加载MultiLanguage单控件资源
        /// </summary>
        /// <param name="Moudle">XMl文件</param>
        /// <param name="root">ControlModul子模块</param>
        /// <param name="Name">控制名</param>
        /// <param name="language">语系</param>
        /// <returns></returns>
        public static string LoadSingle(string Moudle, string root, string Name, string language)
        {
            // The whole section is read on every call just to return one entry. A Name with no
            // entry yields null, because the Hashtable indexer returns null for a missing key.
            if (Name == null)
                return null;

            if (string.IsNullOrEmpty(language))
                return null;
            Hashtable hashControlText = new Hashtable();

            try
            {
                hashControlText = ReadSingleXMLText(Moudle, root, language);
            }
            catch (Exception)
            {
                return null;
            }
            return (string)hashControlText[Name];
        }

        /// <summary>
        /// Same as the overload above, but the child element name is derived from Moudle by the
        /// two-argument ReadSingleXMLText.
        /// </summary>
        public static string LoadSingle(string Moudle, string Name, string language)
        {
            if (Name == null)
                return null;

            if (string.IsNullOrEmpty(language))
                return null;
            Hashtable hashControlText = new Hashtable();

            try
            {
                hashControlText = ReadSingleXMLText(Moudle, language);
            }
            catch (Exception)
            {
                return null;
            }
            return (string)hashControlText[Name];
        }
        /// <summary>
        /// 读取单控件XML多语言资源
        /// </summary>
        /// <param name="Name">控件名称</param>
        /// <param name="root">模块名称</param>
        /// <param name="xmlName">文件名称</param>
        /// <returns></returns>
        private static Hashtable ReadSingleXMLText(string Name, string root, string xmlName)
        {
            // Builds a name-to-text table from the children named root inside the section named
            // Name. Any failure during reading returns null instead of a partial table.
            try
            {
                Hashtable hashText = new Hashtable();//为窗体控件提供键/值对
                XmlReader reader = null;
                // A missing file gives null without throwing, the same result the catch gives for
                // a read error.
                if (!new FileInfo("Lang/" + xmlName + ".xml").Exists)
                    return null;
                reader = new XmlTextReader("Lang/" + xmlName + ".xml");
                XDocument xdMyXmlDoc = new XDocument();
                //加载xml中根节点
                xdMyXmlDoc = XDocument.Load("Lang/" + xmlName + ".xml");
                //为窗体，控件和控件的子控件提供节点列表
                var childElems = from ele in xdMyXmlDoc.Root.Elements(Name) where ele.Attribute("Name").Value == Name select ele;

                {
                    foreach (XElement el in childElems.Elements(root))
                    {
                        XElement ele = el as XElement;
                        // A child lacking a name or text attribute throws on .Value, so the catch
                        // returns null for the whole section.
                        XAttribute nodeAttrName = ele.Attribute("name");
                        XAttribute nodeAttrValue = ele.Attribute("text");
                        string strNodeName = nodeAttrName.Value;
                        string strNodeValue = nodeAttrValue.Value;

                        if (strNodeName != null && strNodeValue != null)
                        { 
                            // Hashtable.Add throws on a repeated name, so duplicate name
                            // attributes make the result null. Entries from several matching
                            // sections are merged into one table.
                            hashText.Add(strNodeName, strNodeValue);
                        }
                    }
                }
                reader.Close();
                return hashText;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static Hashtable ReadSingleXMLText(string Name, string xmlName)
        {
            try
            {
                Hashtable hashText = new Hashtable();//为窗体控件提供键/值对
                XmlReader reader = null;

                if (!new FileInfo("Lang/" + xmlName + ".xml").Exists)
                    return null;
                reader = new XmlTextReader("Lang/" + xmlName + ".xml");//路径一定要对
                XDocument xdMyXmlDoc = new XDocument();//加载xml中根节点
                xdMyXmlDoc = XDocument.Load("Lang/" + xmlName + ".xml");//为窗体，控件和控件的子控件提供节点列表
                var childElems = from ele in xdMyXmlDoc.Root.Elements(Name) where ele.Attribute("Name").Value == Name select ele;

                {
                    // The child element name is the section name without its last character, so
                    // Name "Messages" reads <Message> children. An empty Name makes Remove throw,
                    // and the catch returns null.
                    foreach (XElement elChild in childElems.Elements(Name.Remove(Name.Length - 1, 1)))
                    {
                        XElement ele = elChild as XElement;
                        XAttribute nodeAttrName = ele.Attribute("name");
                        XAttribute nodeAttrValue = ele.Attribute("text");
                        string strNodeName = nodeAttrName.Value;
                        string strNodeValue = nodeAttrValue.Value;

                        if (strNodeName != null && strNodeValue != null)
                        {
                            hashText.Add(strNodeName, strNodeValue);
                        }
                    }
                }
                reader.Close();
                return hashText;


            }
            catch (Exception)
            {
                return null;
            }
        }

        #region ControlModule控件
        /// <summary>
        /// 加载XML语系文件 支持ControlModule
        /// </summary>
        /// <param name="ControlModule">要翻译的控件模块</param>
        /// <param name="language">语系</param>
        public static bool LoadLanguage(ControlModuleClass ControlModule, string language)
        {
            // Uses fixed sections instead of a form name: ControlModuleClass for control text,
            // Headers for column headers, and Messages with Message children for message text.
            if (ControlModule == null)
                return false;
            if (string.IsNullOrEmpty(language))
                return false;

            Hashtable hashControlText = ReadXMLText("ControlModuleClass", language);//读取所有控件资源
            Hashtable hashControlHeaderText = ReadXMLHeaderText("Headers", language);//表头资源

            Hashtable hashControlMessage = LoadXMLHashTable("Messages", "Message", language);//消息资源

            // Only the control table decides failure. Null header or message tables are still
            // handed to Langrefresh.
            if (hashControlText == null)
            {
                return false;
            }

            try
            {
                ControlModule.Langrefresh(hashControlText, hashControlHeaderText, hashControlMessage);

            }
            catch (Exception ex)
            {
                // An exception thrown by Langrefresh turns into a false result.
                string exins = ex.ToString();
                return false;
            }

            return true;
        }

        #endregion
        #region 获得控件

        /// <summary>
        /// 获得工具栏子项
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="hashText"></param>
        private static void GetSettoolControls(ToolStripItemCollection controls, Hashtable hashText, Hashtable hashHeaderText)
        {
            try
            {
                foreach (ToolStripItem item in controls)
                {
                    // The dropdown and its entries are only translated when its own name has a
                    // text entry.
                    if (hashText.Contains(item.Name))
                    {
                        item.Text = (string)hashText[item.Name];
                        // Only this one dropdown, found by its exact name, has its menu items
                        // translated, and for each item only the first nested entry. A missing key
                        // sets that text to null, since the indexer returns null.
                        if (item.Name == "toolStripDropDownButton_tool")
                        {
                            ToolStripDropDownButton dropDownButton = (ToolStripDropDownButton)item;
                            foreach (ToolStripMenuItem menuItem in dropDownButton.DropDownItems)
                            {
                                menuItem.Text = (string)hashText[menuItem.Name];
                                if (menuItem.DropDownItems.Count > 0)
                                    menuItem.DropDownItems[0].Text = (string)hashText[menuItem.DropDownItems[0].Name];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows with only the message kept; LoadLanguage catches it and returns false.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获得子控件
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="hashText"></param>
        private static void GetSetSubControls(Control.ControlCollection controls, Hashtable hashText, Hashtable hashHeaderText)
        {
            // Recurses into GroupBox, TabControl, TabPage, TableLayoutPanel and Button children. A
            // Panel met here gets only its own text, and its children are not visited, unlike a
            // Panel placed directly on the form.
            try
            {
                foreach (Control control in controls)
                {
                    //递归 
                    if (control.GetType() == typeof(ToolStripMenuItem))//toolstrip菜单 
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);


                    }
                    else if (control.GetType() == typeof(Panel))
                    {
                    }
                    else if (control.GetType() == typeof(GroupBox))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);

                    }
                    else if (control.GetType() == typeof(TabControl))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);

                    }
                    else if (control.GetType() == typeof(TabPage))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);

                    }
                    else if (control.GetType() == typeof(TableLayoutPanel))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);

                    }
                    else if (control.GetType() == typeof(DataGridView))
                    {
                        // Grid headers come from the header table, not the control table.
                        GetSetHeaderCell((DataGridView)control, hashHeaderText);

                    }
                    else if (control.GetType() == typeof(Button))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);

                    }

                    //在Hashtable中查找指定控件名相匹配的资源
                    if (hashText.Contains(control.Name))
                    {
                        // The control's own text is set after any recursion, so a GroupBox caption
                        // and the controls inside it can both be translated.
                        control.Text = (string)hashText[control.Name];

                    }
                }
            }
            catch (Exception ex)
            {
                string exins = ex.ToString();
                // Rethrows with only the message, which LoadLanguage turns into false.
                throw new Exception(ex.Message);
            }
        }

        #endregion


        #region 从XML文件中读取多语言内容
        /// <summary>
        /// 读取XML多语言资源
        /// </summary>
        /// <param name="frmName"></param>
        /// <param name="xmlName"></param>
        /// <returns></returns>
        private static Hashtable ReadXMLText(string frmName, string xmlName)
        {
            // Collects the Controls children of the frmName section. For example,
            // ReadXMLText("Form1", "English") with <Controls name="btnOk" text="OK"/> under <Form1
            // Name="Form1"> in Lang/English.xml gives the entry btnOk → OK.
            try
            {
                Hashtable hashText = new Hashtable();//为窗体控件提供键/值对
                XmlReader reader = null;
                if (!new FileInfo("Lang/" + xmlName + ".xml").Exists)
                    return null;
                reader = new XmlTextReader("Lang/" + xmlName + ".xml");
                XDocument xdMyXmlDoc = new XDocument();//加载xml中根节点
                xdMyXmlDoc = XDocument.Load("Lang/" + xmlName + ".xml");

               
                var childElems = from ele in xdMyXmlDoc.Root.Elements(frmName) where ele.Attribute("Name").Value == frmName select ele;

                {
                    foreach (XElement el in childElems.Elements("Controls"))
                    {
                        XElement ele = el as XElement;
                        XAttribute nodeAttrName = ele.Attribute("name");
                        XAttribute nodeAttrValue = ele.Attribute("text");
                        string strNodeName = nodeAttrName.Value;
                        string strNodeValue = nodeAttrValue.Value;

                        if (strNodeName != null && strNodeValue != null)
                        {
                            hashText.Add(strNodeName, strNodeValue);

                        }

                        
                    }

                }



                reader.Close();
                return hashText;
            }
            catch
            {
                // Every failure, including a missing attribute or a duplicate name, maps to null,
                // the same result as a missing file.
                return null;
            }
        }

        /// <summary>
        /// 读取XMl多语言表头行
        /// </summary>
        /// <param name="frmName">名称</param>
        /// <returns></returns>
        private static Hashtable ReadXMLHeaderText(string frmName, string xmlName)
        {
            // Same section selection as ReadXMLText, but it reads Header children.
            // GetSetHeaderCell looks these keys up by lower-cased column names, so the name
            // attributes must be written in lower case to match.
            try
            {
                Hashtable hashText = new Hashtable();//为窗体控件提供键/值对
                XmlReader reader = null;
                if (!new FileInfo("Lang/" + xmlName + ".xml").Exists)
                    return null;
                reader = new XmlTextReader("Lang/" + xmlName + ".xml");//路径一定要对
                XDocument xdMyXmlDoc = new XDocument();//加载xml中根节点
                xdMyXmlDoc = XDocument.Load("Lang/" + xmlName + ".xml");
                var childElem = from ele in xdMyXmlDoc.Root.Elements(frmName) where ele.Attribute("Name").Value as string == frmName select ele;
  

                {
                    foreach (XElement el in childElem.Elements("Header"))
                    {
                        XElement ele = el as XElement;
                        XAttribute nodeAttrName = ele.Attribute("name");
                        XAttribute nodeAttrValue = ele.Attribute("text");
                        string strNodeName = nodeAttrName.Value;
                        string strNodeValue = nodeAttrValue.Value;

                        if (strNodeName != null && strNodeValue != null)
                        {
                            hashText.Add(strNodeName, strNodeValue);
                        }

                    }
                }
                reader.Close();
                return hashText;
                
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region 语系适配区域
       
        /// <summary>
        /// 设置表头行
        /// </summary>
        /// <param name="dataGridView">界面上的DataGridView控件</param>
        /// <param name="hashHeaderText">读取的数据</param>
        static void GetSetHeaderCell(DataGridView dataGridView, Hashtable hashHeaderText)
        {
            // Column names are lower-cased before lookup, and the Hashtable compares keys
            // case-sensitively, so a column named ColA matches only a header entry named cola.
            // Columns without an entry keep their current header text.
            foreach (DataGridViewColumn c in dataGridView.Columns)
            {
                if (hashHeaderText.Contains(c.Name.ToLower()))
                {
                    c.HeaderText = (string)hashHeaderText[c.Name.ToLower()];
                }
            }
        }
        #endregion

        #region 加载菜单
        /// <summary>
        /// 存放快捷菜单相关内容
        /// </summary>
        static List<string> ListMenu = new List<string>();

        /// <summary>
        /// 存放顶部菜单相关内容
        /// </summary>
        static Dictionary<string, ToolStripMenuItem> DicMenu = new Dictionary<string, ToolStripMenuItem>();

        #endregion
    }
}
