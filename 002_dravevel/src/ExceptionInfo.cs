/*
 * Holds the details of one error report: operating system, framework, product and licence data,
 * the user's message and e-mail address, the exception with its stack trace, and a collection of
 * extra named values. Setting Exception copies that exception's stack trace into StackTrace, so a
 * different trace must be assigned after the exception.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace dravevel {
	/// <summary>
	/// Marked for binary serialization, so every value stored in the fields, including the
	/// Exception and the Attributes collection, must be serializable too.
	/// </summary>
	[Serializable]
	public class ExceptionInfo {
    protected string _operatingSystem = ""; public string OperatingSystem { get { return _operatingSystem; } set { _operatingSystem =  value; } }
    protected string _servicePack = ""; public string ServicePack { get { return _servicePack; } set { _servicePack = value; } }
    protected string _framework = ""; public string Framework { get { return _framework; } set { _framework = value; } }
    protected bool _remoting; public bool Remoting { get { return _remoting; } set { _remoting = value; } }
    protected string _productName = ""; public string ProductName { get { return _productName; } set { _productName = value; } }
    protected string _licenseType = ""; public string LicenseType { get { return _licenseType; } set { _licenseType = value; } }
    protected string _userMessage = ""; public string UserMessage { get { return _userMessage; } set { _userMessage = value; } }
    protected string _userEmail = ""; public string UserEmail { get { return _userEmail; } set { _userEmail = value; } }
    /// <summary>
    /// ProductVersion and Attributes have no initializer and stay null until assigned.
    /// </summary>
    protected Version _productVersion; public Version ProductVersion { get { return _productVersion; } set { _productVersion =  value; } }
    protected Exception _exception;
    
    protected string _stackTrace = "";

    /// <summary>
    /// Assigning null throws NullReferenceException, because StackTrace is read from the new value.
    /// </summary>
    public Exception Exception {get {return _exception;} set {_exception = value; _stackTrace = _exception.StackTrace;}}
    public string StackTrace {
      get {return _stackTrace;}
      set {_stackTrace = value;}
    }
    protected NameValueCollection _attributes;
    public NameValueCollection Attributes {get {return _attributes;} set {_attributes = value;}}    
  }
}
