namespace Calrevio.Interfaces
{
	using System;
	using System.Collections;
	using System.Data;

	/// <summary>
	/// Käyttöliittymän ja muiden komponenttien käyttämiä tekstejä.
	/// </summary>
	public class TextItems
	{
		private string		_languageCode = "FI";
		private Hashtable	_items = new Hashtable();

		/// <summary>
		/// Luo uuden instanssin luokasta.
		/// </summary>
		public TextItems()
		{}
		/// <summary>
		/// Luo uuden instanssin luokasta.
		/// </summary>
		/// <param name="languageCode">Tekstien kielikoodi.</param>
		public TextItems(string languageCode)
		{
			_languageCode = languageCode;
		}

		/// <summary>
		/// Tekstien kielikoodi.
		/// </summary>
		public string LanguageCode
		{
			get { return _languageCode; }
			set 
			{
				// Changing the language drops all loaded texts, because they belong to the old
				// language. Setting the same code keeps them.
				if(value != _languageCode)
				{
					_items.Clear();
				}
				_languageCode = value; 
			}
		}

		/// <summary>
		/// Palauttaa tekstin tekstikoodilla.
		/// </summary>
		public string this[string textItemCode]
		{
			get 
			{
				// A missing code gives null, and the text is not converted.
				if(!_items.ContainsKey(textItemCode.ToLower()))
				{
					return null;
				}
				else
				{
					return ConvertSpecialCharacters((string)_items[textItemCode.ToLower()]);
				}
			}
		}

		/// <summary>
		/// Palauttaa tekstin tekstikoodilla. Ei heitä poikkeusta, vaan palauttaa oletusarvon.
		/// </summary>
		public string this[string textItemCode, string defaultValue]
		{
			get 
			{
				if(!_items.ContainsKey(textItemCode.ToLower()))
				{
					return ConvertSpecialCharacters(defaultValue);
				}
				else
				{
					string s = (string)_items[textItemCode.ToLower()];
					// A stored null value also falls back to the default.
					if(s == null)
					{
						return ConvertSpecialCharacters(defaultValue);
					}
					else
					{
						return ConvertSpecialCharacters(s);
					}
					
				}
			}
		}

		/// <summary>
		/// Lisää uuden tekstin
		/// </summary>
		/// <param name="textItemCode">Tekstikoodi</param>
		/// <param name="val">Teksti</param>
		public void Add(string textItemCode, string val)
		{
			// Codes are stored in lower case so that lookups ignore case. An existing code is
			// overwritten.
			if(!_items.ContainsKey(textItemCode.ToLower()))
			{
				_items.Add(textItemCode.ToLower(), val);
			}
			else
			{
				_items[textItemCode.ToLower()] = val;
			}
		}

		/// <summary>
		/// Tyhjentää tekstikokoelman.
		/// </summary>
		public void Clear()
		{
			_items.Clear();
		}

		/// <summary>
		/// Palauttaa arvon true, jos teksti löytyy kokoelmasta.
		/// </summary>
		/// <param name="textItemCode">Tekstin tekstikoodi.</param>
		/// <returns>Totuusarvo, joka kertoo löytyikö teksti vai ei.</returns>
		public bool Contains(string textItemCode)
		{
			return _items.ContainsKey(textItemCode.ToLower());
		}

		private string ConvertSpecialCharacters(string val)
		{
			// A null text stays null.
			if(val == null)
			{
				return null;
			}
			// Double bars are parked under a placeholder first so the single-bar step cannot split
			// them. For example, "a||b|c" becomes "a|b" followed by a line break and "c".
			string s = val.Replace("||", "%VERTICALBAR%");
			s = s.Replace("|", "\n");
			return s.Replace("%VERTICALBAR%", "|");
		}


		/// <summary>
		/// Hakee tekstit <see cref="DataSet"/>-oliosta.
		/// </summary>
		/// <param name="ds">DataSet, joka sisältää tarvittavat tekstit. Pitää sisältää taulu '<i>TextItem</i>', joka sisältää kentät 'Key' ja 'Val', joista kumpikin pitää olla <see cref="string"/>-tyyppiä.</param>
		public void FromDataSet(DataSet ds)
		{
			// Replaces rather than merges. When a key appears in several rows, the last row's
			// value wins through Add.
			_items.Clear();
			foreach(DataRow item in ds.Tables["TextItem"].Rows)
			{
				Add((string)item["Key"], (string)item["Val"]);
			}
		}

	}
}
