/*
 * Abstract base for plugin reports. It holds the business-layer provider, user, language code and
 * data that a report is given, and builds a TextItems object lazily from the first three. Setting
 * LanguageCode, BlProvider or User after TextItems exists pushes the new value into it, so setting
 * these before or after first use gives the same result. SetData only stores the object for
 * derived classes to read. Parameter validation and refresh are no-op defaults meant to be
 * overridden.
 */
using System;
using Seldanor.Whipper.Bl;

namespace Seldanor.Whipper.Reports {
	public abstract class EKirjeReport : IEKirjeReport {
		protected BlProvider _blProvider;
		protected User _user;
		protected object _data;
		protected TextItems _textItems;

		protected string _descriptionCode = "";
		protected string _privilegeCode = "";
		protected bool _isActive = true;
		protected string _languageCode = "";
		/// <summary>
		/// Created here and exposed without a setter, so callers fill this one collection rather
		/// than replace it.
		/// </summary>
		protected PluginParameterCollection _parameters = new PluginParameterCollection();

		public int PluginProfileID {
			get { return _pluginProfileID; }
			set { _pluginProfileID = value; }
		}

		public string PluginProfileName {
			get { return _pluginProfileName; }
			set { _pluginProfileName = value; }
		}

		public PluginParameterCollection Parameters {
			get { return _parameters; }
		}

		/// <summary>
		/// Stays -1 until a profile ID is assigned.
		/// </summary>
		protected int _pluginProfileID = -1;
		protected string _pluginProfileName = "";

		public EKirjeReport() 
		{}

		protected TextItems TextItems {
			get {
				// Built on first access from whatever provider, language and user are set at that
				// moment.
				if(_textItems == null) {
					_textItems = new TextItems();
					_textItems.BlProvider = BlProvider;
					_textItems.LanguageCode = LanguageCode;
					_textItems.User = User;
				}
			
				return _textItems;
			}
		}

		#region IEKirjeReport Members
        public string LanguageCode {
			get { return _languageCode; }
			set { 
				_languageCode = value; 
				if(_textItems != null) {
					_textItems.LanguageCode = _languageCode;
				}
			}
        }
		#endregion

		#region IPlugin Members
        public string PrivilegeCode {
            get { return _privilegeCode; }
        }

        public string DescriptionCode {
            get { return _descriptionCode; }
        }

        public bool IsActive {
            get { return _isActive; }
        }

        public BlProvider BlProvider {
            get { return _blProvider; }
            set { 
				_blProvider = value; 
				if(_textItems != null) {
					_textItems.BlProvider = _blProvider;
				}
			}
        }

        public User User {
            get { return _user; }
            set { 
				_user = value;
				if(_textItems != null) {
					_textItems.User = _user;
				}
			}
        }
		#endregion

		public void SetData(object data) {
			_data = data;
		}

		/// <summary>
		/// Upper-cases the code, maps UK to GB and EL to GR, returns listed codes upper-cased, and
		/// returns XX for anything else. For example, "de" gives "DE", "uk" gives "GB" and "xy"
		/// gives "XX". A null code throws on ToUpper.
		/// </summary>
		public string ConvertCountryCode(string code) {
			switch(code.ToUpper()) {
				case "UK": 
					return "GB";
				case "EL":
					return "GR";
				case "FI":
				case "AV":
				case "NL":
				case "BE":
				case "ES":
				case "IE":
				case "GB":
				case "IT":
				case "AT":
				case "GR":
				case "LV":
				case "LT":
				case "LU":
				case "MC":
				case "PT":
				case "PL":
				case "FR":
				case "SE":
				case "DE":
				case "SK":
				case "DK":
				case "CZ":
				case "HU":
				case "EE":
				case "AL":
				case "AD":
				case "BA":
				case "BG":
				case "GI":
				case "GL":
				case "IS":
				case "CS":
				case "HR":
				case "CY":
				case "LI":
				case "MT":
				case "MD":
				case "NO":
				case "RO":
				case "SM":
				case "SI":
				case "CH":
				case "TR":
				case "UA":
				case "BY":
				case "VA":
				case "RU":
				case "AU":
				case "US":
					return code.ToUpper();
				default:
					return "XX";
			}
		}

		/// <summary>
		/// The default accepts every parameter.
		/// </summary>
		public virtual bool ValidateParameter(PluginParameter parameter) {
			return true;
		}

		public virtual void RefreshParameters(PluginParameterCollection parameters) {
		}
	}
}
