/*
 * Submits a debt-collection assignment to an HTTP endpoint as a form POST and reports the outcome
 * to the caller. The public Send flattens the first Owner, Assignment and Authentication rows of
 * the parameter set into named form fields through CreateParameters. Each text value is cut to a
 * fixed maximum length by Crop. The private Send overload then encodes the fields, posts them and
 * inspects the reply. Both the licence number and an optional endpoint override are read from the
 * first row of the shared client settings.
 */
namespace dravevel.DeptCollection {
    using System;
    using System.Text;
    using System.Net;
    using System.Web;
    using System.Collections.Specialized;
    
    public class Kreditia : IDeptCollectionAgency {
        
        /// <summary>
        /// Used only when the settings row has no non-empty DeptCollectionKreditiaURL.
        /// </summary>
        private string _defaultURL = "https://ssl.invoicing-service.example/CalrevioWebService/Kreditia.aspx";
        
        public string Name {
            get {
                return "Kreditia Oy";
            }
        }
        
        /// <summary>
        /// Any exception from building or posting the fields is caught here and turned into Failed
        /// = true, so callers must check the result rather than expect an exception. The caught
        /// cases include a missing first row, a network error or a rejected reply. Because
        /// ErrorMessage starts as null, the concatenation yields a line break followed by the
        /// exception message.
        /// </summary>
        public DeptCollectorReturnValue Send(DsDeptCollectionParameters parameters) {
            DeptCollectorReturnValue returnValue = new DeptCollectorReturnValue();
            returnValue.ErrorMessage = null;
            returnValue.Failed = false;
            try {
                NameValueCollection nvc = this.CreateParameters(parameters);
                this.Send(nvc);
            }
            catch (Exception exc) {
                returnValue.ErrorMessage = (returnValue.ErrorMessage + ("\r\n" + exc.Message));
                returnValue.Failed = true;
            }
            return returnValue;
        }
        
        /// <summary>
        /// Reads row 0 of the Authentication, Owner and Assignment tables, so each must hold at
        /// least one row. Nullable columns become empty strings before cropping. The user and
        /// password are not null-checked, and Crop reads their Length.
        /// </summary>
        private NameValueCollection CreateParameters(DsDeptCollectionParameters parameters) {
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("user", this.Crop(parameters.Authentication[0].Usename, 32));
            nvc.Add("pwd", this.Crop(parameters.Authentication[0].Password, 32));
            // The postal field is postcode, a space and city, trimmed afterwards. For example,
            // postcode "00100" with a null city gives "00100 ", which becomes "00100". When both
            // are null, the result is an empty string.
            string ownerAddressStr = (parameters.Owner[0].IsPostCodeNull() ? "" : parameters.Owner[0].PostCode);
            ownerAddressStr = (ownerAddressStr + " ");
            ownerAddressStr = (ownerAddressStr + (parameters.Owner[0].IsCityNull() ? "" : parameters.Owner[0].City));
            nvc.Add("toimeksiantaja_ytunnus", this.Crop((parameters.Owner[0].IsBusinessIDNull() ? "" : parameters.Owner[0].BusinessID), 32));
            nvc.Add("toimeksiantaja_nimi", this.Crop((parameters.Owner[0].IsNameNull() ? "" : parameters.Owner[0].Name), 64));
            nvc.Add("toimeksiantaja_yhteyshenkilö", this.Crop((parameters.Owner[0].IsContactPersonNull() ? "" : parameters.Owner[0].ContactPerson), 64));
            nvc.Add("toimeksiantaja_jakeluosoite", this.Crop((parameters.Owner[0].IsAddressNull() ? "" : parameters.Owner[0].Address), 64));
            nvc.Add("toimeksiantaja_postitoimipaikka", this.Crop(ownerAddressStr.Trim(), 32));
            nvc.Add("toimeksiantaja_puhelin", this.Crop((parameters.Owner[0].IsPhoneNull() ? "" : parameters.Owner[0].Phone), 12));
            nvc.Add("toimeksiantaja_email", this.Crop((parameters.Owner[0].IsEmailNull() ? "" : parameters.Owner[0].Email), 64));
            nvc.Add("toimeksiantaja_pankkiyhteys", this.Crop((parameters.Owner[0].IsBankAccountNull() ? "" : parameters.Owner[0].BankAccount), 32));
            // The VAT flag is sent as "1" or "0", or as an empty string when unset, and is not
            // cropped.
            nvc.Add("toimeksiantaja_alv", (parameters.Owner[0].IsVATNull() ? "" : (parameters.Owner[0].VAT ? "1" : "0")));
            string assignmentAddressStr = (parameters.Assignment[0].IsPostCodeNull() ? "" : parameters.Assignment[0].PostCode);
            assignmentAddressStr = (assignmentAddressStr + " ");
            assignmentAddressStr = (assignmentAddressStr + (parameters.Assignment[0].IsCityNull() ? "" : parameters.Assignment[0].City));
            nvc.Add("ytunnus", this.Crop((parameters.Assignment[0].IsBusinessIDNull() ? "" : parameters.Assignment[0].BusinessID), 32));
            nvc.Add("nimi", this.Crop((parameters.Assignment[0].IsNameNull() ? "" : parameters.Assignment[0].Name), 64));
            nvc.Add("yhteyshenkilö", this.Crop((parameters.Assignment[0].IsContactPersonNull() ? "" : parameters.Assignment[0].ContactPerson), 64));
            nvc.Add("jakeluosoite", this.Crop((parameters.Assignment[0].IsAddressNull() ? "" : parameters.Assignment[0].Address), 64));
            nvc.Add("postitoimipaikka", this.Crop(assignmentAddressStr.Trim(), 32));
            nvc.Add("puhelin", this.Crop((parameters.Assignment[0].IsPhoneNull() ? "" : parameters.Assignment[0].Phone), 12));
            nvc.Add("laskunro", this.Crop((parameters.Assignment[0].IsInvoiceNoNull() ? "" : parameters.Assignment[0].InvoiceNo.ToString()), 10));
            // Money values are rounded to two decimals and printed with the current culture. Any
            // comma is then replaced by a dot, so 1234.5 printed as "1234,5" is sent as "1234.5".
            // Amount, interest and notification expenses all share this format.
            nvc.Add("pääoma", this.Crop((parameters.Assignment[0].IsAmountNull() ? "" : Convert.ToDecimal(Math.Round(((double)(parameters.Assignment[0].Amount)), 2)).ToString().Replace(',', '.')), 13));
            nvc.Add("korkoprosentti", this.Crop((parameters.Assignment[0].IsInterestNull() ? "" : Convert.ToDecimal(Math.Round(((double)(parameters.Assignment[0].Interest)), 2)).ToString().Replace(',', '.')), 13));
            // The due date is sent as day.month.year, for example "05.03.2024" for 5 March, which
            // fills the 10-character limit exactly.
            nvc.Add("eräpäivä", this.Crop((parameters.Assignment[0].IsDueDateNull() ? "" : parameters.Assignment[0].DueDate.ToString("dd.MM.yyyy")), 10));
            nvc.Add("viitenumero", this.Crop((parameters.Assignment[0].IsReferenceNoNull() ? "" : parameters.Assignment[0].ReferenceNo), 128));
            nvc.Add("peruste", this.Crop((parameters.Assignment[0].IsReasonForCollectionNull() ? "" : parameters.Assignment[0].ReasonForCollection), 128));
            nvc.Add("toimeksiantajan_huomautuskulut", this.Crop((parameters.Assignment[0].IsNotificationExpensesNull() ? "" : Convert.ToDecimal(Math.Round(((double)(parameters.Assignment[0].NotificationExpenses)), 2)).ToString().Replace(',', '.')), 13));
            nvc.Add("alv", (parameters.Assignment[0].IsVATNull() ? "" : (parameters.Assignment[0].VAT ? "1" : "0")));
            nvc.Add("demo", "0");
            string licenseNumber = (Client.GetInstance().Settings.Settings[0].IslicenseNumberNull() ? "" : Client.GetInstance().Settings.Settings[0].licenseNumber);
            nvc.Add("licenseno", licenseNumber);
            return nvc;
        }
        
        /// <summary>
        /// Returns the string unchanged when it fits. Otherwise it keeps only the first length
        /// characters, so a 20-character phone number sent with limit 12 keeps its first 12. The
        /// input must not be null.
        /// </summary>
        private string Crop(string str, int length) {
            string cropped = str;
            if ((cropped.Length > length)) {
                cropped = cropped.Substring(0, length);
            }
            return cropped;
        }
        
        /// <summary>
        /// Builds an application/x-www-form-urlencoded body by joining the encoded key=value pairs
        /// with "&amp;", putting the separator before every pair except the first. Keys with
        /// non-ASCII letters, such as "pääoma", are percent-encoded as UTF-8 bytes.
        /// </summary>
        private void Send(NameValueCollection nvc) {
            string content = "";
            bool firstElement = true;
            foreach (string key in nvc.Keys) {
                if (firstElement) {
                    firstElement = false;
                }
                else {
                    content = (content + "&");
                }
                content = (content + HttpUtility.UrlEncode(key, System.Text.Encoding.UTF8));
                content = (content + "=");
                content = (content + HttpUtility.UrlEncode(nvc[key], System.Text.Encoding.UTF8));
            }
            // After URL encoding, the body holds only ASCII characters, so ASCII bytes carry it
            // without loss.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            byte[] bytes = encoding.GetBytes(content);
            string url = this._defaultURL;
            // The settings override replaces the default endpoint only when it is both non-null
            // and non-empty.
            if (((Client.GetInstance().Settings.Settings[0].IsDeptCollectionKreditiaURLNull() != true) 
                        && (Client.GetInstance().Settings.Settings[0].DeptCollectionKreditiaURL != ""))) {
                url = Client.GetInstance().Settings.Settings[0].DeptCollectionKreditiaURL;
            }
            HttpWebRequest myRequest = ((HttpWebRequest)(WebRequest.Create(url)));
            
            myRequest.Method = "POST";
            myRequest.ContentType = "application/x-www-form-urlencoded; charset=utf8";
            // ContentLength must equal the number of bytes written to the request stream before
            // GetResponse is called.
            myRequest.ContentLength = bytes.Length;
            System.IO.Stream requestStream = myRequest.GetRequestStream();
            requestStream.Write(bytes, 0, bytes.Length);
            requestStream.Close();
            WebResponse myResponse = myRequest.GetResponse();
            System.IO.Stream responseStream = myResponse.GetResponseStream();
            System.IO.StreamReader responseReader = new System.IO.StreamReader(responseStream);
            string result = responseReader.ReadToEnd();
            responseReader.Close();
            myResponse.Close();
            // A reply counts as success only when it is exactly "OK" or contains the phrase
            // "Toimeksianto tallennettu". Any other reply body becomes the message of the
            // exception that the public Send catches.
            if (((result != "OK") 
                        && (result.IndexOf("Toimeksianto tallennettu") < 0))) {
                throw new Exception(result);
            }
        }
    }
}
