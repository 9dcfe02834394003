// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace DotNetExtender.File
{
	/// <summary>
	/// 設定オブジェクトを実行ファイルと同じフォルダのXMLファイルに保存・読込する
	/// </summary>
	public class ConfigurationManager
	{
		private object m_config;
		private Type m_type;
		private string m_path;

		public ConfigurationManager(object config, Type type, string fileName)
		{
			m_config = config;
			m_type = type;
			m_path = Path.IsPathRooted(fileName) ? fileName
				: Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), fileName);
		}

		/// <summary>
		/// ファイルから読み込む。ファイルがないか壊れていれば、既定のオブジェクトを返す
		/// </summary>
		public object LoadXml()
		{
			if (System.IO.File.Exists(m_path)) {
				try {
					using (StreamReader reader = new StreamReader(m_path, Encoding.UTF8)) {
						object o = new XmlSerializer(m_type).Deserialize(reader);
						if (o != null) {
							return o;
						}
					}
				} catch (InvalidOperationException) {
				}
			}
			return m_config ?? Activator.CreateInstance(m_type);
		}

		/// <summary>
		/// ファイルに書き出す
		/// </summary>
		public void SaveXml()
		{
			if (m_config == null) {
				return;
			}
			try {
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = new UTF8Encoding(false);
				using (XmlWriter writer = XmlWriter.Create(m_path, settings)) {
					new XmlSerializer(m_type).Serialize(writer, m_config);
				}
			} catch (UnauthorizedAccessException e) {
				throw new IOException(e.Message, e);
			}
		}

		/// <summary>
		/// 履歴をコンボボックスの一覧にする
		/// </summary>
		public static void SetConfigToComboBox(ComboBox cb, StringCollection history)
		{
			cb.Items.Clear();
			foreach (string s in history) {
				cb.Items.Add(s);
			}
		}

		/// <summary>
		/// コンボボックスの入力と一覧を履歴にする（新しいものが先頭）
		/// </summary>
		public static void SetComboBoxToConfig(ComboBox cb, StringCollection history, int max)
		{
			history.Clear();
			if (cb.Text != "") {
				history.Add(cb.Text);
			}
			foreach (object o in cb.Items) {
				string s = o.ToString();
				if (history.Count >= max) {
					break;
				}
				if (!history.Contains(s)) {
					history.Add(s);
				}
			}
		}
	}
}
