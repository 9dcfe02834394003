// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;

namespace DotNetExtender.Etc
{
	/// <summary>
	/// 取得したオブジェクトを記録する（src/ が使うのはコンストラクタのみ）
	/// </summary>
	public class ObjectRecorder
	{
		private int m_capacity;

		public ObjectRecorder(int capacity)
		{
			m_capacity = capacity;
		}
	}
}
