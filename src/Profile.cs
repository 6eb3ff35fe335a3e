/*
 * A lazily created single Profile manages XML files under a folder set with SetProfilePath. Init
 * creates RotateAxis.xml, with a declaration and an empty root element, if it is absent.
 * GetValueFromXML reloads a named file from that folder on every call and returns the text of the
 * node matched by an XPath relative to the root.
 */
using System;
using System.IO;
using System.Xml;

namespace Sensor
{
	//处理数据类
	internal class Profile
	{
		private static Profile m_profile;
		private string m_path;
		private string m_file;
		private XmlDocument xml;
		private XmlElement root;
		
		public static Profile m_Profile
		{
			get {
				if (m_profile == null)
				{
					m_profile = new Profile();
				}
				return m_profile;
			}
		}

		public string GetProfilePath()
		{
			return m_path;
		}

		public void SetProfilePath(string path)
		{
			m_path = path;
		}

		//初始化一个单例
		private Profile() {}
		
		//创建存档
		private void CreateProfile()
		{
            if (m_path == null)
            {
                return;
            }
            try
            {
                if (!Directory.Exists(m_path))
                {
                    Directory.CreateDirectory(m_path);
                }
                // Paths are joined by plain concatenation, so m_path must end with its own
                // separator.
                m_file = m_path + "profile.xml";
                if (!File.Exists(m_file))
                {
                    File.Create(m_file).Close();
                }
            }
            catch (Exception e)
            {
                // The catch only logs, so InitXML and the success message still run afterwards.
                ValsatoDebugInDll.Manager.AddMessage("存档创建失败：" + e.Message);
            }
            InitXML();
            ValsatoDebugInDll.Manager.AddMessage("创建存档成功");
        }

        public void Init()
        {
            InitXML();
        }

		//通过path，初始化各个xml文件
       private void InitXML()
		{
			CreateXML(m_path, "RotateAxis.xml", "RotateAxis");
		}

		//创建xml文件
		private void CreateXML(string path, string name, string root_tag) 
		{
			string file = path + name;
			if (!File.Exists(file))
			{
				XmlDocument xml = new XmlDocument();
				//添加xml头部申明，版本和编码等信息  <?xml version="1.0" encoding="UTF-8"?>
				XmlDeclaration xmldecl = xml.CreateXmlDeclaration("1.0", "UTF-8", null); 
				xml.AppendChild(xmldecl);
				
				//添加xml内容
				XmlElement root = xml.CreateElement(root_tag);
				xml.AppendChild(root);
				
				xml.Save(file);
			}
		}
		
		//加载xml到Document
		private void LoadXML(string file_path, string file_name)
		{
			string full_path = file_path + file_name;
			// root is cleared first so that a missing file leaves it null and GetValueFromXML
			// returns an empty string.
			root = null;
            ValsatoDebugInDll.Manager.AddMessage("路径：" + full_path);
			if (File.Exists(full_path))
			{
				if (xml!=null)
				{
					xml = null;
				}
                xml = new XmlDocument();
                // A null resolver stops loading from fetching external resources referenced by the
                // document.
                xml.XmlResolver = null;
                xml.Load(full_path);
                root = xml.DocumentElement;
			}
		}
		

		//根据tag从xml中读取值返回
		public string GetValueFromXML(string profile_name, string tag)
		{
			string result = "";
			
			LoadXML(m_path, profile_name);
			if (root!=null)
			{
				// The cast throws if the XPath matches a node that is not an element.
				XmlElement element = (XmlElement)root.SelectSingleNode(tag);
				if (element!=null)
				{
					result = element.InnerText;
				}
			}
			
			return result;
		}
    }
}
