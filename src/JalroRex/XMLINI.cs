using System;
using System.IO;
using System.Xml;

namespace JalroRex
{
	/// <summary>
	/// Settings kept as one element per key in an XML file in the program's folder.
	/// </summary>
	public class XMLINI
	{
		static string FileName()
		{
			return Path.Combine(API.GetLoadPath(), "Settings.xml");
		}

		// Read the stored text of a key, or null when the file or the key is missing
		static string Read(string Key)
		{
			if(!File.Exists(FileName()))
				return null;
			XmlDocument doc = new XmlDocument();
			doc.Load(FileName());
			XmlElement item = doc.DocumentElement[Key];
			if(item == null)
				return null;
			return item.InnerText;
		}

		// Store or replace the text of a key
		static void Write(string Key, string Value)
		{
			XmlDocument doc = new XmlDocument();
			if(File.Exists(FileName()))
				doc.Load(FileName());
			else
				doc.AppendChild(doc.CreateElement("Settings"));
			XmlElement item = doc.DocumentElement[Key];
			if(item == null)
				item = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(Key));
			item.InnerText = Value;
			doc.Save(FileName());
		}

		public static void WriteInteger(string Key, int Value)
		{
			Write(Key, Value.ToString());
		}
		public static void WriteBOOL(string Key, bool Value)
		{
			Write(Key, Value.ToString());
		}
		public static void WriteString(string Key, string Value)
		{
			Write(Key, Value);
		}

		public static int ReadInteger(string Key, int Default)
		{
			string Value = Read(Key);
			if(Value == null)
				return Default;
			return Convert.ToInt32(Value);
		}
		public static bool ReadBOOL(string Key, bool Default)
		{
			string Value = Read(Key);
			if(Value == null)
				return Default;
			return Convert.ToBoolean(Value);
		}
		public static string ReadString(string Key, string Default)
		{
			string Value = Read(Key);
			if(Value == null)
				return Default;
			return Value;
		}
	}
}
