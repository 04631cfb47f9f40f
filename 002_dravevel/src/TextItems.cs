/*
 * Stores strings by code in a Hashtable, lowercasing every code on read and write so lookups
 * ignore case. A missing code yields the given default or an empty string; the setter adds or
 * replaces. A null code throws from ToLower.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win;
using Calrevio.Interfaces;

namespace dravevel
{
	public class TextItems
	{
		protected Hashtable _textItems = new Hashtable();

		public TextItems()
		{
		}

		public string this[string code, string defaultValue] 
		{
			get 
			{
				if (_textItems.Contains(code.ToLower()))
				{
					return (string) _textItems[code.ToLower()];
				}
				else
				{
					return defaultValue;
				}
			}
		}

		public string this[string code]
		{
			get 
			{
				if (_textItems.Contains(code.ToLower()))
				{
					return (string) _textItems[code.ToLower()];
				}
				else
				{
					return "";
				}
			}
			set 
			{
				if (_textItems.Contains(code.ToLower()))
				{
					_textItems[code.ToLower()] = value;
				}
				else
				{
					_textItems.Add(code.ToLower(), value);
				}
			}
		}
	}
}
