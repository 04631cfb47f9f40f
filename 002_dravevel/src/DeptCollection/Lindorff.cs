/*
 * Sends one debt-collection assignment to a remote web service as a form post and reports whether
 * it was accepted. The public Send builds a flat set of named fields from the first Authentication
 * and Assignment rows and from client settings, cropping each text field to a fixed length. It
 * then passes them to the private Send, which URL-encodes them, posts them and throws unless the
 * reply body is exactly "OK". The public Send catches any such exception and returns it as a
 * failed result, so errors do not escape to the caller.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Net;
using System.Collections.Specialized;
using System.Windows.Forms;
using AbcnetLib;

namespace dravevel.DeptCollection
{
    public class Lindorff : IDeptCollectionAgency
    {
        /// <summary>
        /// Fallback endpoint, used only when the client settings hold no non-empty collection URL.
        /// </summary>
        private string _defaultURL = "https://ssl.invoicing-service.example/CalrevioWebService/Lindorff.aspx";

        public string Name
        {
            get
            {
                return "Lindorff Oy";
            }
        }



        /// <summary>
        /// Exceptions raised while building or posting the fields are caught here, so callers must
        /// check Failed rather than wrap the call in a try block.
        /// </summary>
        public DeptCollectorReturnValue Send(DsDeptCollectionParameters parameters)
        {
            DeptCollectorReturnValue rval = new DeptCollectorReturnValue();
            // ErrorMessage starts as null, and concatenating null yields the other operand, so
            // after a failure the message is a line break followed by the exception text.
            rval.ErrorMessage = null;
            rval.Failed = false;

            try
            {
                NameValueCollection fields = CreateParameters(parameters);

                Send(fields);
            }
            catch (Exception e)
            {
                rval.ErrorMessage += "\r\n" + e.Message;
                rval.Failed = true;
            }

            return rval;
        }




        /// <summary>
        /// Reads only row 0 of Authentication and Assignment, so extra rows are ignored and an
        /// empty table throws, which the caller reports as a failure. Null columns become an empty
        /// string, or "False" for three of the flags, so every key except CustomerNo is always
        /// sent.
        /// </summary>
        private NameValueCollection CreateParameters(DsDeptCollectionParameters parameters)
        {
            NameValueCollection c = new NameValueCollection();
            c.Add("Username", Crop(parameters.Authentication[0].Usename, 100));
            c.Add("DebtCollectionDate", DateTime.Today.ToString("yyyy-MM-dd"));

            // A missing, zero or negative customer number leaves the CustomerNo key out of the
            // post entirely.
            if (!parameters.Assignment[0].IsCustomerNoNull() && parameters.Assignment[0].CustomerNo > 0)
            {
                c.Add("CustomerNo", parameters.Assignment[0].CustomerNo.ToString());
            }

            c.Add("BuyerBusinessID", Crop(parameters.Assignment[0].IsBusinessIDNull() ? "" : parameters.Assignment[0].BusinessID, 32));
            c.Add("BuyerName", Crop(parameters.Assignment[0].IsNameNull() ? "" : parameters.Assignment[0].Name, 100));
            c.Add("BuyerContactPerson", Crop(parameters.Assignment[0].IsContactPersonNull() ? "" : parameters.Assignment[0].ContactPerson, 100));
            c.Add("BuyerAddress", Crop(parameters.Assignment[0].IsAddressNull() ? "" : parameters.Assignment[0].Address, 100));
            c.Add("BuyerPostCode", Crop(parameters.Assignment[0].IsPostCodeNull() ? "" : parameters.Assignment[0].PostCode, 100));
            c.Add("BuyerCity", Crop(parameters.Assignment[0].IsCityNull() ? "" : parameters.Assignment[0].City, 100));
            c.Add("BuyerCountryName", Crop(parameters.Assignment[0].IsCountryNull() ? "" : parameters.Assignment[0].Country, 100));
            c.Add("BuyerPhone", Crop(parameters.Assignment[0].IsPhoneNull() ? "" : parameters.Assignment[0].Phone, 100));
            c.Add("InvoiceNo", Crop(parameters.Assignment[0].IsInvoiceNoNull() ? "" : parameters.Assignment[0].InvoiceNo.ToString(), 10));
            // Rounded to two decimals, and any comma is turned into a point so the value does not
            // depend on culture; for example "12,5" under a decimal-comma culture is sent as
            // "12.5".
            c.Add("Amount", Crop(parameters.Assignment[0].IsAmountNull() ? "" : Math.Round(parameters.Assignment[0].Amount,2).ToString().Replace(',', '.'),20));
            c.Add("OverDueFinePercent", Crop(parameters.Assignment[0].IsInterestNull() ? "" : Math.Round(parameters.Assignment[0].Interest, 2).ToString().Replace(',', '.'), 20));
            c.Add("InvoiceDate", Crop(parameters.Assignment[0].IsInvoiceDateNull() ? "" : parameters.Assignment[0].InvoiceDate.ToString("yyyy-MM-dd"), 10));
            c.Add("DueDate", Crop(parameters.Assignment[0].IsDueDateNull() ? "" : parameters.Assignment[0].DueDate.ToString("yyyy-MM-dd"), 10));
            c.Add("ReferenceNo", Crop(parameters.Assignment[0].IsReferenceNoNull() ? "" : parameters.Assignment[0].ReferenceNo, 100));
            c.Add("Description", Crop(parameters.Assignment[0].IsReasonForCollectionNull() ? "" : parameters.Assignment[0].ReasonForCollection, 100));
            // Boolean ToString produces "True" or "False", matching the literal used for nulls.
            c.Add("BuyerVAT", parameters.Assignment[0].IsVATNull() ? "False" : parameters.Assignment[0].VAT.ToString());
            c.Add("RequestToPayFines", Crop(parameters.Assignment[0].IsNotificationExpensesNull() ? "" : Math.Round(parameters.Assignment[0].NotificationExpenses, 2).ToString().Replace(',', '.'), 13));
            c.Add("InterestLaw", parameters.Assignment[0].IsInterestLawNull() ? "False" : parameters.Assignment[0].InterestLaw.ToString());
            c.Add("IsRequestToPay", parameters.Assignment[0].IsIsRequestToPayNull() ? "False" : parameters.Assignment[0].IsRequestToPay.ToString());
            c.Add("ReceivableKind", Crop(parameters.Assignment[0].IsReceivableKindNull() ? "" : parameters.Assignment[0].ReceivableKind, 100));
            c.Add("LanguageCode", Crop(parameters.Assignment[0].IsLanguageNull() ? "" : parameters.Assignment[0].Language, 100));
            // Unlike the other flags, a null IsCompany is sent as an empty string.
            c.Add("IsCompany", parameters.Assignment[0].IsIsCompanyNull() ? "" : parameters.Assignment[0].IsCompany.ToString());

            // The license number comes from the client singleton's settings row 0 rather than from
            // the parameters, and it is not cropped.
            string licenseNumber = Client.GetInstance().Settings.Settings[0].IslicenseNumberNull() ? "" : Client.GetInstance().Settings.Settings[0].licenseNumber;
            c.Add("LicenseNo", licenseNumber);

            return c;
        }

        /// <summary>
        /// Truncates to at most length characters and returns shorter strings unchanged; for
        /// example, Crop("ABCDEF", 4) gives "ABCD". A null str throws, so callers replace nulls
        /// with "" first.
        /// </summary>
        private string Crop(string str, int length)
        {
            string output = str;

            if (output.Length > length)
            {
                output = output.Substring(0, length);
            }

            return output;
        }



        /// <summary>
        /// Posts the given parameters as form data to the Lindorff web service
        /// </summary>
        /// <param name="c"></param>
        private void Send(NameValueCollection c)
        {
            string postData = "";
            #region MyRegion

            // Suppresses the separator before the first pair, so the body reads "a=1&b=2" with no
            // leading ampersand.
            bool first = true;

            foreach (string key in c.Keys)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    postData += "&";
                }

                // URL Encode key and value
                postData += HttpUtility.UrlEncode(key, Encoding.UTF8);
                postData += "=";
                postData += HttpUtility.UrlEncode(c[key], Encoding.UTF8);
            }
            #endregion

            // After UTF-8 URL encoding, non-ASCII characters appear only as %XX escapes, so ASCII
            // encoding loses nothing.
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] data = encoding.GetBytes(postData);



            // A non-empty URL in settings row 0 replaces the built-in default.
            string url = _defaultURL;
            if (!Client.GetInstance().Settings.Settings[0].IsDeptCollectionLindorffURLNull() && 
                Client.GetInstance().Settings.Settings[0].DeptCollectionLindorffURL != "")
            {
                    url=    Client.GetInstance().Settings.Settings[0].DeptCollectionLindorffURL;
            }


            // SEND
            HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(url);

            myReq.Method = "POST";
            myReq.ContentType = "application/x-www-form-urlencoded; charset=utf8";


            // ContentLength must be set before the request stream is opened and must equal the
            // number of bytes written.
            myReq.ContentLength = data.Length;
            Stream newStream = myReq.GetRequestStream();
            newStream.Write(data, 0, data.Length);
            newStream.Close();

            // get response 

            WebResponse myResp = myReq.GetResponse();


            Stream ReceiveStream = myResp.GetResponseStream();
            StreamReader ReceiveStreamReader = new StreamReader(ReceiveStream);


            string str = ReceiveStreamReader.ReadToEnd();
            ReceiveStreamReader.Close();
            myResp.Close();

            // Any body other than exactly "OK", including one with trailing whitespace, counts as
            // a rejection, and its text becomes the error message.
            if (str != "OK")
            {
                throw new Exception(str);
            }




        }






    }
}
