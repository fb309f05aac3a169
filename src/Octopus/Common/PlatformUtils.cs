/*
 * Packs a list of strings into one '|'-separated string and unpacks it back. Each item becomes the
 * base64 of its UTF-8 bytes, or the marker "(n)" for null or "(z)" for empty.
 */
namespace Octopus.Common
{
    using System;
    using System.Text;
    using UnityEngine;

	public static class PlatformUtils
	{
		/// <summary>
		///  创建参数集
		/// </summary>
		/// <param name="paramList">参数列表</param>
		/// <returns>参数集字符串</returns>
		/// <remarks>
		/// <para>
		/// （n）表示该项为null，（z）表示该项为空，否则，该项为token的base64 utf8编码。
		/// </para>
		/// <para> 项之间用'|'分隔。</para>
		/// </remarks>
		public static string CreateParamString(params string[] paramList)
		{
			// An empty list gives an empty string, which ParseParamString turns back into an empty
			// array.
			if (paramList.Length == 0)
			{
				return string.Empty;
			}

			StringBuilder paramString = new StringBuilder();
			// Parentheses are not base64 characters, so these markers can never be mistaken for
			// encoded text.
			const string nullItem = "(n)";
			const string emptyItem = "(z)";

			for(int i = 0; i < paramList.Length; i++)
			{
				string item = paramList[i];
				if (item == null)
				{
					paramString.Append(nullItem);
				}
				else if (item.Length == 0)
				{
					paramString.Append(emptyItem);
				}
				else
				{
					// Base64 output never contains '|', so the separator cannot appear inside an
					// item.
					string encodedItem = Convert.ToBase64String(
						Encoding.UTF8.GetBytes(item));
					paramString.Append(encodedItem);
				}

				// Separators go only between items, so ("a", null) gives "YQ==|(n)".
				if (i + 1 < paramList.Length)
				{
					paramString.Append('|');
				}
			}

			return paramString.ToString();
		}

		/// <summary>
		/// 解析参数集
		/// </summary>
		/// <param name="paramString">参数集字符串</param>
		/// <returns>参数表</returns>
		/// <remarks>
		/// <para>
		/// （n）表示该项为null，（z）表示该项为空，否则，该项为token的base64 utf8编码。
		/// </para>
		/// <para> 项之间用'|'分隔。</para>
		/// </remarks>
		public static string[] ParseParamString(string paramString)
		{
			if (string.IsNullOrEmpty(paramString))
			{
				return new string[0];
			}

			var splitChar = new char[] { '|' };

			// Empty segments are dropped; every item this format produces is non-empty, so none
			// are lost.
			string[] stringSplit = paramString.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);

			const string nullItem = "(n)";
			const string emptyItem = "(z)";

			for (int i = 0 ; i < stringSplit.Length ; i++)
			{
				string item = stringSplit[i];
				if (item == nullItem)
				{
					stringSplit[i] = null;
				}
				else if (item == emptyItem)
				{
					stringSplit[i] = string.Empty;
				}
				else
				{
					// Text that is not valid base64 makes FromBase64String throw a
					// FormatException.
					stringSplit[i] = Encoding.UTF8.GetString(Convert.FromBase64String(item));
				}
			}

			return stringSplit;
		}
	}
}
