/*
 * Holds a report's plug-in settings on top of page drawing. The codes start as empty strings and
 * IsActive starts as true. From outside, only LanguageCode, BlProvider and User can be set, and
 * SetData keeps one object in the protected _data field, replacing any earlier one.
 */
using Seldanor.Whipper.Bl;

namespace Seldanor.Whipper.Reports
{
	/// <summary>
	/// A printable document that is also a report plug-in; subclass ctors set the codes.
	/// </summary>
	public class Report : PrintableDocument, IReport
	{
		protected string _descriptionCode = "";
		protected string _privilegeCode = "";
		protected bool _isActive = true;
		protected string _languageCode = "";
		protected object _data;

		public string LanguageCode
		{
			get { return _languageCode; }
			set { _languageCode = value; }
		}

		public void SetData(object data)
		{
			_data = data;
		}

		#region IPlugin Members
		public string PrivilegeCode
		{
			get { return _privilegeCode; }
		}

		public string DescriptionCode
		{
			get { return _descriptionCode; }
		}

		public bool IsActive
		{
			get { return _isActive; }
		}

		public BlProvider BlProvider { get; set; }

		public User User { get; set; }
		#endregion
	}
}
