using System;
using System.Collections;

namespace BestCommonObj
{
	/// <summary>
	/// Named options of a file diff. DiffEngine reads "case" and "indent": the value "no" makes
	/// line matching ignore letter case, or leading and trailing whitespace. An option never set
	/// reads as "".
	/// </summary>
	public class FileOptions
	{
		private Hashtable m_options = new Hashtable();

		public void SetOption(string strName, string strValue)
		{
			m_options[strName] = strValue;
		}

		public string GetOption(string strName)
		{
			return (string)m_options[strName] ?? "";
		}
	}
}
